/*
 * Autofac module that registers each feature's page and view model pair so both can be resolved
 * from the container. Every view model is pinned to the constructor that takes the navigation,
 * translation and communication services, so Autofac doesn't choose among constructors on its own.
 */
using Autofac;
using NordeZa.Features.Colecciones.HomeColecciones;
using NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer;
using NordeZa.Features.Configuration.GeneralSettings;
using NordeZa.Features.Home;
using NordeZa.Features.Login;
using NordeZa.Features.SplashScreen;
using NordeZa.Features.Usuario;

namespace NordeZa.Bootstrapping.Modules
{
    public class ViewModelViewRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // No lifetime is given, so Autofac's default applies and each resolve builds a new
            // page.
            builder.RegisterType<SplashScreenPage>();
            // UsingConstructor makes Autofac use only this signature; if any of the three services
            // is not registered, resolving the view model fails instead of falling back to another
            // constructor.
            builder.RegisterType<SplashScreenViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));

            builder.RegisterType<HomePage>();
            builder.RegisterType<HomeViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));

            builder.RegisterType<HomeColeccionesPage>();
            builder.RegisterType<HomeColeccionesViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));

            builder.RegisterType<ElementsPlayerPage>();
            builder.RegisterType<ElementsPlayerViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));

            builder.RegisterType<GeneralSettingsPage>();
            builder.RegisterType<GeneralSettingsViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));

            builder.RegisterType<LoginPage>();
            builder.RegisterType<LoginViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));

            // A new screen is added the same way: one RegisterType for the page and one for its
            // view model, pinned to the same three-service constructor.
            builder.RegisterType<PerfilUsuarioPage>();
            builder.RegisterType<PerfilUsuarioViewModel>()
                .UsingConstructor(typeof(Services.Navigation.INavigationService), typeof(Services.Translation.ITranslationService), typeof(Services.Comunication.iComunicationService));
        }
    }
}
