/*
 * Exercises the screens after sign-in: searching and reloading collections, the profile page,
 * selecting and inspecting slides, reading a collection again offline, and the settings page with
 * its download work, offline switch, forget user, tile mode and language. Home starts a fresh
 * install and signs in. Download opens a collection, selects all, confirms, and waits for the
 * finish alert and the Downloaded marks. Checks combine the printed screen with the app database,
 * the preferences and the media folder.
 */
using System.IO;
using System.Linq;
using NordeZa.Models.BackWorks;
using NordeZa.Models.Reports;
using NordeZa.Models.Usuarios;
using NordeZa.Services.Translation;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace NordeZa.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// The folder where downloaded media files are written.
        /// </summary>
        private static string Media => Path.Combine(Phone.DataFolder, "files", "media");

        private static string Home(bool remember = false)
        {
            Phone.Start();
            return Phone.SignIn("coach@acb.example", "basket1", remember);
        }

        private static string Download(string collection)
        {
            Phone.Run("tap " + collection, "tap [ ]", "tap ico_downloads_blanco.svg", "yes", "ok");
            Phone.Until(s => s.Contains("The download has finished."));
            // After the finish alert is dismissed, waits for the slide list to mark items
            // Downloaded.
            return Phone.Shows("Downloaded", "ok");
        }

        [Fact]
        public void SearchFiltersTheCollectionsByTitleAndCountsThem()
        {
            Home();

            // Typing "fast" leaves one of the two collections, and the counter reads shown/total.
            var screen = Phone.Shows("1/2", "type searchBar fast");

            Assert.Contains("1/2", screen);
            Assert.Contains("- Fast break", screen);
            Assert.DoesNotContain("Pick and roll defence", screen);
            // Clearing the search shows both again.
            Assert.Contains("2/2", Phone.Shows("2/2", "type searchBar "));
        }

        [Fact]
        public void ReloadFetchesTheCollectionsFromTheServicesAgain()
        {
            Home();
            // With the report rows deleted, the listing can only return through the reload, which
            // must also store the two rows again.
            NordeZa.App.Database.Database.DeleteAllAsync<Report>().Wait();

            var screen = Phone.Shows("- Pick and roll defence", "tap ico_refresh_activo.svg");

            Assert.Contains("- Pick and roll defence", screen);
            Assert.Equal(2, NordeZa.App.Database.Database.Table<Report>().CountAsync().Result);
        }

        [Fact]
        public void TheUserNameOpensTheProfileWhereTheNameIsEditedAndTheUserLogsOut()
        {
            Home();
            // Tapping the user's name on the home page opens the profile.
            Assert.StartsWith("=== PerfilUsuarioPage ===", Phone.Reach("PerfilUsuarioPage", "tap Laura"));

            // Saving with an empty name is refused with an alert.
            Assert.Contains("User data incomplete.", Phone.Shows("User data incomplete.", "tap Edit", "type entryName ", "tap Save"));
            Assert.Contains("User updated.", Phone.Shows("User updated.", "ok", "type entryName Lucia", "tap Save"));
            // The saved name is written to the stored user row.
            Assert.Equal("Lucia", NordeZa.App.Database.Database.Table<Usuario>().FirstAsync().Result.Name);

            // Log out returns to the sign-in page.
            Assert.StartsWith("=== LoginPage ===", Phone.Reach("LoginPage", "ok", "tap Edit", "tap Log out"));
        }

        [Fact]
        public void SelectAllTicksOnlySlidesWithMediaAndHoldShowsTheSlideInfo()
        {
            Home();

            // Select all in Fast break ticks the slides with media. The slide without media is
            // printed with no box.
            var screen = Phone.Shows("- [x]", "tap Fast break", "tap [ ]");

            Assert.Contains("- [x]\n  Outlet pass", screen);
            Assert.Contains("- [x]\n  Fill the lanes", screen);
            Assert.Contains("- Transition defence", screen);
            // Tapping the slide without media shows an alert instead of opening the player.
            Assert.Contains("This slide has no media.", Phone.Shows("This slide has no media.", "tap Transition defence"));
            // Holding a slide shows its info alert, including the URL of its media.
            Assert.Contains("SrcUrl: http://media.sportsanalytics.example/media/m4.mp4", Phone.Shows("SrcUrl", "ok", "hold Outlet pass"));
        }

        [Fact]
        public void ACollectionOpenedOnceIsReadFromTheDatabaseLater()
        {
            Home();
            Phone.Reach("HomeColeccionesPage", "tap Pick and roll defence");
            Phone.Reach("HomePage", "tap ico_volverAtras_inactivo.svg");
            // Offline after the first visit, so the slides must now come from what that visit
            // stored.
            Preferences.Set("offlineMode", true);

            var screen = Phone.Reach("HomeColeccionesPage", "tap Pick and roll defence");

            Assert.StartsWith("=== HomeColeccionesPage ===", screen);
            Assert.Contains("Ball screen at the top", screen);
        }

        [Fact]
        public void SettingsListTheDownloadWorkAndDeleteTheDownloadedMedia()
        {
            Home();
            Assert.Contains("Downloaded", Download("Pick and roll defence"));

            Phone.Reach("HomePage", "tap ico_volverAtras_inactivo.svg");
            var screen = Phone.Shows("3 downloaded files", "tap ico_conf_disc_blanco.svg");
            Assert.Contains("3 downloaded files", screen);
            // The work line shows 3, 0 and 3. The 0 matches the stored row's ElementosPendientes.
            Assert.Contains("3\n/\n0\n/\n3", screen);
            Assert.Equal(0, NordeZa.App.Database.Database.Table<BackWork>().FirstAsync().Result.ElementosPendientes);
            Assert.Contains("Android (vers.", screen);
            // Counts ListaBackWorks change notifications, to check that the settings view model
            // refreshes itself while open and stops after the page is left.
            var settings = ((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext;
            var refreshes = 0;
            ((System.ComponentModel.INotifyPropertyChanged)settings).PropertyChanged += (sender, e) => refreshes += e.PropertyName == "ListaBackWorks" ? 1 : 0;
            Phone.Run("wait 6");
            Assert.NotEqual(0, refreshes);

            // Delete downloads asks for confirmation, and yes removes the files in the media
            // folder.
            Assert.Contains("Operation completed.", Phone.Shows("Operation completed.", "tap Delete downloads", "yes"));
            Assert.Contains("0 downloaded files", Phone.Shows("0 downloaded files", "ok"));
            Assert.Empty(Directory.GetFiles(Media));
            Phone.Reach("HomePage", "tap Back");
            refreshes = 0;
            Phone.Run("wait 6");
            // No refreshes arrive once the settings page is gone.
            Assert.Equal(0, refreshes);
            // With the media deleted, the collection's slides are marked pending again.
            Assert.Contains("Pending download", Phone.Shows("Pending download", "tap Pick and roll defence"));
        }

        [Fact]
        public void OfflineModeIsStoredFromItsSwitch()
        {
            Home();

            // Tapping the switch's (off) label turns offline mode on, and the screen then prints
            // (on) above List view.
            var screen = Phone.Shows("(on)\nList view", "tap ico_conf_disc_blanco.svg", "tap (off)");

            Assert.Contains("Offline mode\n(on)", screen);
            // The switch writes the same offlineMode preference that other tests set directly.
            Assert.True(Preferences.Get("offlineMode", false));
        }

        [Fact]
        public void ForgettingTheUserAsksToSignInOnTheNextStart()
        {
            Home(remember: true);
            // After Forget user is confirmed, a relaunch keeping data must show sign-in even
            // though remember was ticked.
            Phone.Shows("Operation completed.", "tap ico_conf_disc_blanco.svg", "tap Forget user", "yes");
            Phone.Run("ok");

            Assert.StartsWith("=== LoginPage ===", Phone.Start(keepData: true));
        }

        [Fact]
        public void TileModeIsStoredOnTheUserAndShownByHome()
        {
            Home();

            // Tapping List view switches to tiles: the stored user's mode becomes Mosaico and the
            // home list uses a two-column grid.
            Phone.Run("tap ico_conf_disc_blanco.svg", "tap List view");
            Phone.Reach("HomePage", "tap Back");

            Assert.Equal(Enums.ViewItemsMode.Mosaico, NordeZa.App.Database.Database.Table<Usuario>().FirstAsync().Result.ModoVistaItems);
            var list = ((NavigationPage)Application.Current.MainPage).CurrentPage.FindByName<SfListView>("ColeccionesList");
            Assert.Equal(2, ((GridLayout)list.LayoutManager).SpanCount);
        }

        [Fact]
        public void SpanishRebuildsTheAppInSpanish()
        {
            Home(remember: true);

            // Choosing Spanish must end back on the home page with Spanish labels, store es in
            // CurrentAppLanguage and reload the static texts.
            Phone.Run("tap ico_conf_disc_blanco.svg", "type languagePicker Spanish");
            var screen = Phone.Until(s => s.StartsWith("=== HomePage ===") && s.Contains("No descargado"));

            Assert.Contains("No descargado", screen);
            Assert.Equal("es", Preferences.Get("CurrentAppLanguage", ""));
            Assert.Equal("Aceptar", TranslationService.Resources.Single(x => x.Name == "AllAppAceptar").Value);
        }
    }
}
