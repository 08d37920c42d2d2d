/*
 * Application entry point. The constructor registers the Syncfusion license and writes startup
 * preferences: a disabled flag, a UTC timestamp one minute ahead, and the UI language. It then
 * stores the client id under "EntornoID", initializes FlowListView and the XAML, and runs the
 * bootstrapper. OnStart starts App Center everywhere except macOS. Database is created lazily and
 * shared through a static field.
 */
using DLToolkit.Forms.Controls;
using NordeZa.Bootstrapping;
using NordeZa.Repository.Base;
using NordeZa.Resources;
using NordeZa.Utils;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Distribute;
using Syncfusion.Licensing;
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NordeZa
{
    public partial class App : Application
    {
        #region Atributos

        public static string ResourcePathOriginal;
        public static string FrameworkPath;

        public static string ResourcePath;

        private const string SYNCFUSION_KEY = "{syncfusion-license-key}";

        private static BaseDatabase database;

        #endregion

        #region Propiedades

        /// <summary>
        /// Creates the BaseDatabase on the first read and returns that same instance on every later
        /// access.
        /// </summary>
        public static BaseDatabase Database
        {
            get
            {
                if (database == null)
                {
                    database = new BaseDatabase();
                }
                return database;
            }
        }

        public static bool PlayerVolumeOn { get; set; }

        #endregion


        #region Constructor

        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense(SYNCFUSION_KEY);

            Preferences.Set("fakeHourEnabled", false);
            DateTime lastRegisteredDate = DateTime.Now.ToUniversalTime();
            // Formatting to a seconds-precision string and parsing it back drops the sub-second
            // part, so 10:15:30.742 becomes 10:15:30 and is then stored as 10:16:30.
            lastRegisteredDate = DateTime.ParseExact(lastRegisteredDate.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            Preferences.Set("lastRegisteredDate", lastRegisteredDate.AddMinutes(1));

            string currentAppLanguage = Preferences.Get("CurrentAppLanguage", string.Empty);
            // On first launch, or when the saved value is empty, the device culture is used and
            // its two-letter code is saved, so later launches take the else branch.
            if (string.IsNullOrEmpty(currentAppLanguage))
            {
                AppResources.Culture = CultureInfo.CurrentCulture;
                Preferences.Set("CurrentAppLanguage", CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            }
            else
            {
                // Picks the neutral culture whose two-letter code equals the saved one; First
                // throws InvalidOperationException if no culture matches.
                AppResources.Culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().First(element => element.TwoLetterISOLanguageName == currentAppLanguage);
            }

            // Stores the client constant under the same "EntornoID" key that AsignarEndPoints also
            // writes.
            AsignarClienteApp(Constants.kiEnumClienteZENLALIA);

            FlowListView.Init();
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML-defined resources are already loaded
            // when the bootstrapper receives this App.
            LoadTypes();
        }

        private void LoadTypes()
        {
            var bootstrapper = new Bootstrapper(this);
            bootstrapper.Run(true);
        }

        public static void RegiterAppCenter()
        {
            AppCenter.Start("android={android-app-secret};" +
               "ios={ios-app-secret};",
               typeof(Analytics), typeof(Crashes), typeof(Distribute));
        }

        #endregion

        #region Métodos de ciclo de vida

        protected override void OnStart()
        {
            // App Center telemetry, crash reporting and distribution start on every platform
            // except macOS.
            if (Device.RuntimePlatform != Device.macOS)
            {
                RegiterAppCenter();
            }
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        #endregion

        #region Utils

        private void AsignarClienteApp(int idCliente)
        {
            Preferences.Set("EntornoID", idCliente);
        }

        /// <summary>
        /// Writes the environment id, then for 0, 1 or 2 the admin, sports and media prefixes and a
        /// description; any other value sets only the id.
        /// </summary>
        private void AsignarEndPoints(int entorno = 0)
        {
            Preferences.Set("EntornoID", entorno);
            switch (entorno)
            {
                case 0:
                    Preferences.Set("EntornoAdmin", "amdevel");
                    Preferences.Set("EntornoSports", "smdevel");
                    Preferences.Set("EntornoMedia", "mmdevel");
                    Preferences.Set("DescripcionEntorno", "Entorno DEVEL");
                    break;
                case 1:
                    Preferences.Set("EntornoAdmin", "amdevel");
                    Preferences.Set("EntornoSports", "smtest");
                    Preferences.Set("EntornoMedia", "mmtest");
                    Preferences.Set("DescripcionEntorno", "Entorno TEST");
                    break;
                case 2:
                    Preferences.Set("EntornoAdmin", "amprod");
                    Preferences.Set("EntornoSports", "sports");
                    Preferences.Set("EntornoMedia", "med");
                    Preferences.Set("DescripcionEntorno", "");
                    break;
            }
        }
        
        #endregion
    }
}
