/*
 * Sets the app up: Run builds an Autofac container holding the services and the view-model/page
 * registrations from the module, then tells the view factory which page belongs to each view
 * model, and finally makes the main page a NavigationPage rooted at the sign-in page. App and
 * Container are static, so a later Run without restart reuses the built container and only
 * replaces the main page.
 */
using System;
using Autofac;
using NordeZa.Bootstrapping.Modules;
using NordeZa.Bootstrapping.ViewFactory;
using NordeZa.Features.Colecciones.HomeColecciones;
using NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer;
using NordeZa.Features.Configuration.GeneralSettings;
using NordeZa.Features.Home;
using NordeZa.Features.Login;
using NordeZa.Features.SplashScreen;
using NordeZa.Features.Usuario;
using NordeZa.Services.AdvancedTimer;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using Xamarin.Forms;

namespace NordeZa.Bootstrapping
{
    /// <summary>
    /// Builds the container, pairs each view model with its page and shows the sign-in page.
    /// </summary>
    public class Bootstrapper
    {
        /// <summary>
        /// Set by the constructor and read by Run and by the Lazy navigation registered below, so a
        /// Bootstrapper must be constructed before Run.
        /// </summary>
        public static App App { get; private set; }
        public static IContainer Container { get; private set; }

        public Bootstrapper(App app)
        {
            App = app;
        }

        /// <summary>
        /// With restart, a new container replaces the current one, so every service starts afresh.
        /// </summary>
        public void Run(bool restart)
        {
            if (restart || Container == null)
            {
                var builder = new ContainerBuilder();
                builder.RegisterModule<ViewModelViewRegistrationModule>();
                builder.RegisterType<NavigationService>().As<INavigationService>().SingleInstance();
                builder.RegisterType<TranslationService>().As<ITranslationService>().SingleInstance();
                builder.RegisterType<ComunicationService>().As<iComunicationService>().SingleInstance();
                builder.RegisterType<ViewFactory.ViewFactory>().As<IViewFactory>().SingleInstance();
                // The Lazy reads App.MainPage.Navigation only when its Value is first used, by
                // which time the NavigationPage set at the end of Run is in place; being a single
                // instance, it keeps that first navigation for the life of this container.
                builder.Register(c => new Lazy<INavigation>(() => App.MainPage.Navigation)).SingleInstance();
                // Without SingleInstance, Autofac gives every resolution its own timer, so users
                // of IAdvancedTimer never share one.
                builder.RegisterType<AdvancedTimer>().As<IAdvancedTimer>();
                Container = builder.Build();

                // The pairs live in the factory singleton of this container, so a restart must
                // register them again, which this block does.
                var viewFactory = Container.Resolve<IViewFactory>();
                viewFactory.Register<LoginViewModel, LoginPage>();
                viewFactory.Register<SplashScreenViewModel, SplashScreenPage>();
                viewFactory.Register<HomeViewModel, HomePage>();
                viewFactory.Register<HomeColeccionesViewModel, HomeColeccionesPage>();
                viewFactory.Register<ElementsPlayerViewModel, ElementsPlayerPage>();
                viewFactory.Register<GeneralSettingsViewModel, GeneralSettingsPage>();
                viewFactory.Register<PerfilUsuarioViewModel, PerfilUsuarioPage>();
            }

            // Runs on every call, rebuilt or not, so each Run shows a new sign-in page.
            App.MainPage = new NavigationPage(Container.Resolve<IViewFactory>().Resolve<LoginViewModel>());
        }
    }
}
