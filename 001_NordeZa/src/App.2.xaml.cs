using System;
using System.Globalization;
using System.Threading.Tasks;
using NordeZa.Data;
using NordeZa.Implementations;
using NordeZa.Interfaces;
using NordeZa.Interfaces.Utils;
using NordeZa.Pages;
using NordeZa.Pages.Base;
using NordeZa.Properties;
using NordeZa.Repository.Compartida;
using NordeZa.Resources.Culture;
using NordeZa.Views;
using FreshMvvm;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Distribute;
using Microsoft.AppCenter.Push;
using Microsoft.Extensions.Localization;
using MvvmHelpers;
using Xamarin.Forms;
using ApplicationDependencies = NordeZa.Data.ApplicationDependencies;

namespace NordeZa
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // Dependencies must be registered before ILocService is resolved and before
            // InitializeAsync resolves IBaseDatabase and IdentidadAdal.
            ApplicationDependencies.Setup();
            FreshIOC.Container.Register<ILocService, LocService>();

            var localize = (ILocService)FreshIOC.Container.Resolve(typeof(ILocService));
            localize.SetLocale();     // set default locale

            // Not awaited, so the constructor returns before the main page is set; exceptions from
            // this task are not observed here.
            _ = InitializeAsync();
            SfLocator = new SfLocator();
            Current.RequestedThemeChanged += Application_RequestedThemeChanged;

            AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;

            // App Center is started here and again in OnStart with the same services.
            AppCenter.Start("ios=<ios-app-secret>;" + $"android=<android-app-secret>",
                   typeof(Analytics), typeof(Crashes), typeof(Distribute), typeof(Push));
        }

        protected override void OnStart()
        {
            // Handle when your app starts
            AppCenter.Start("ios=<ios-app-secret>;" + $"android=<android-app-secret>",
                typeof(Analytics), typeof(Crashes), typeof(Distribute), typeof(Push));

            // A handler is added on every OnStart call, so repeated starts attach repeated
            // handlers.
            Push.PushNotificationReceived += (sender, e) =>
            {
                // Add the notification message and title to the message
                var summary = $"Push notification received:" +
                                    $"\n\tNotification title: {e.Title}" +
                                    $"\n\tMessage: {e.Message}";

                // Custom data is optional; without it only the title and message are written.
                if (e.CustomData != null)
                {
                    // Add the custom data for the push notification to the message
                    foreach (var key in e.CustomData.Keys)
                    {
                        summary += $"\n\tKey: {key} Value: {e.CustomData[key]}";
                    }
                }

                // Send the notification summary to debug output
                System.Diagnostics.Debug.WriteLine(summary);
            };
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        #region Methods

        /// <summary>
        /// Chooses the main page: when validation succeeds and the database initialises, it starts
        /// the sync queue; when validation fails, it shows the login container. If the database
        /// does not initialise, MainPage is left unchanged.
        /// </summary>
        protected async Task InitializeAsync()
        {
            var baseDatos = (IBaseDatabase)FreshIOC.Container.Resolve(typeof(IBaseDatabase));
            var adal = (IdentidadAdal)FreshIOC.Container.Resolve(typeof(IdentidadAdal));

            // Empezar la cola de sincronización si ok
            if (await adal.Validar())
            {
                if (await baseDatos.InitializeAsync())
                {
                    if (Container.Sincronizar is null)
                        Container.Sincronizar = new Sincronizar();

                    // When the queue cannot start, any pending queue is deleted.
                    if (!Container.Sincronizar.SyncQueue(true))
                    {
                        Syncro.DeleteQueue(); // Si existen datos borra la cola y el mensaje
                    }

                    MainPageOut = new ContainerMenuLogin();
                    MainPage = new Containers();
                }
            }
            else
            {
                MainPage = new ContainerMenuLogin();
            }
        }

        public void ChangeLanguage(CultureInfo selectedCulture)
        {
            try
            {
                // The culture is set on the app resources, the thread defaults and AppResources so
                // that lookups on new threads use it as well.
                Resources.Culture = ActualCultureInfo = selectedCulture;

                CultureInfo.DefaultThreadCurrentCulture = selectedCulture;
                CultureInfo.DefaultThreadCurrentUICulture = selectedCulture;
                AppResources.Culture = ActualCultureInfo;
                
                var localize = (ILocService)FreshIOC.Container.Resolve(typeof(ILocService));
                localize.SetLocale(selectedCulture);     // set culture

                // Rebuilds the pages so that texts are loaded again in the new culture.
                _ = InitializeAsync();
            }
            catch (Exception e)
            {
                AuxTools.ErrMsg(e, "NordeZa.App.ChangeLanguage");
            }
        }

        /// <summary>
        /// Any change of the system theme refreshes the colours.
        /// </summary>
        private void Application_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            NotifyColorChanged();
        }

        #endregion
    }
}
