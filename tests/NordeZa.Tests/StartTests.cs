/*
 * Checks what the app shows at launch and after a sign-in with no password, and how its navigation
 * service treats navigating to the page already on top and navigating back. The language is read
 * from the CurrentAppLanguage preference at start, so a test sets it and relaunches keeping data.
 */
using System.Linq;
using Autofac;
using NordeZa.Bootstrapping;
using NordeZa.Enums;
using NordeZa.Features.Configuration.GeneralSettings;
using NordeZa.Features.Home;
using NordeZa.Services.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace NordeZa.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheLauncherShowsTheSignInPageInEnglish()
        {
            var screen = Phone.Start();

            Assert.StartsWith("=== LoginPage ===", screen);
            Assert.Contains("Remember user", screen);
            Assert.Contains("Recover password", screen);
            Assert.Contains("[entry Email: ]", screen);
        }

        [Fact]
        public void AStoredSpanishLanguageShowsSpanishTexts()
        {
            Phone.Start();
            // Stored after the first start, so the relaunch that keeps data picks it up.
            Preferences.Set("CurrentAppLanguage", "es");

            var screen = Phone.Start(keepData: true);

            Assert.Contains("Recordar usuario", screen);
            Assert.Contains("Recuperar contraseña", screen);
        }

        [Fact]
        public void SigningInWithoutPasswordShowsTheErrorAlert()
        {
            Phone.Start();

            // Only the mail is typed, so sign-in is tried with an empty password.
            var screen = Phone.Shows("--- alert", "type Email coach@acb.example", "tap ico_acceder_round_blanco.svg");

            Assert.Contains("--- alert", screen);
            Assert.Contains("Wrong user or password", screen);
            Assert.StartsWith("=== LoginPage ===", Phone.Run("ok"));
        }

        [Fact]
        public void NavigationSkipsThePageOnTopAndBackNotifiesTheReturningPage()
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");
            // Resolves the app's navigation service from its container, to call it directly rather
            // than through screen commands.
            var navigation = Bootstrapper.Container.Resolve<INavigationService>();
            var stack = Application.Current.MainPage.Navigation.NavigationStack;
            var depth = stack.Count;

            // Navigating to the page already on top leaves the stack depth unchanged. The call is
            // not awaited, and the wait lets the app process it.
            _ = navigation.NavigateToAsync<HomeViewModel>();
            Phone.Run("wait 0.5");
            Assert.Equal(depth, stack.Count);

            _ = navigation.NavigateToAsync<GeneralSettingsViewModel>();
            Phone.Run("wait 0.5");
            // Going back from settings passes a value that the returning home view model receives
            // as ModalFromParameter.
            _ = navigation.NavigateBackAsync(OpenTypeModal.Equipos);
            Phone.Run("wait 0.5");

            Assert.Equal(depth, stack.Count);
            Assert.Equal(OpenTypeModal.Equipos, ((HomeViewModel)stack.Last().BindingContext).ModalFromParameter);
        }
    }
}
