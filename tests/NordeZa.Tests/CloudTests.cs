/*
 * Drives the app through sign-in, password recovery, remembered users, offline sign-in, opening a
 * collection and downloading slides. Phone types and taps on the screen, and each test then reads
 * the printed screen or the files and database rows left behind. Every test begins with
 * Phone.Start, which wipes stored data unless keepData is set, so no test relies on an earlier
 * one. A second Start with keepData: true relaunches the same install. Offline behaviour is
 * switched by setting the offlineMode preference while the app is running.
 */
using System.IO;
using System.Linq;
using NordeZa.Models.Usuarios;
using Xamarin.Essentials;
using Xunit;

namespace NordeZa.Tests
{
    public class CloudTests
    {
        /// <summary>
        /// Each row signs in as one user and checks that the user's own collection is listed. The
        /// other row's collection title must not appear anywhere on the screen, so a collection
        /// shown to the wrong account fails the test.
        /// </summary>
        [Theory]
        [InlineData("coach@acb.example", "basket1", "Pick and roll defence", "Set plays")]
        [InlineData("analyst@zenlalia.example", "video2", "Set plays", "Pick and roll defence")]
        public void SigningInShowsHomeWithTheUsersCollections(string mail, string password, string own, string others)
        {
            Phone.Start();

            var screen = Phone.SignIn(mail, password);

            Assert.StartsWith("=== HomePage ===", screen);
            Assert.Contains("- " + own, screen);
            Assert.DoesNotContain(others, screen);
        }

        [Fact]
        public void AWrongPasswordStaysOnSignInWithTheAlert()
        {
            Phone.Start();

            // SignIn returns as soon as an alert section appears, so the screen captured here
            // still has to be the login page for the test to pass.
            var screen = Phone.SignIn("coach@acb.example", "wrong");

            Assert.StartsWith("=== LoginPage ===", screen);
            Assert.Contains("Wrong mail or password", screen);
        }

        [Fact]
        public void PasswordRecoveryShowsItsAlert()
        {
            Phone.Start();

            // Recovery does not change page, so this waits for the alert text itself. Waiting for
            // a page name would return before the alert had shown.
            var screen = Phone.Shows("A password recovery email", "type Email coach@acb.example", "tap Recover password");

            Assert.Contains("A password recovery email was sent to coach@acb.example", screen);
        }

        [Fact]
        public void ARememberedUserSkipsSignInOnTheNextStart()
        {
            Phone.Start();
            // remember: true ticks the "[ ]" box before the sign-in icon is tapped.
            Phone.SignIn("coach@acb.example", "basket1", remember: true);

            // Start may return while the splash page is still showing, because it only waits for
            // the screen not to be the login page. Until then waits for the home page itself.
            Phone.Start(keepData: true);

            Assert.StartsWith("=== HomePage ===", Phone.Until(s => s.StartsWith("=== HomePage ===")));
        }

        [Fact]
        public void OfflineSignInChecksThePasswordAgainstTheStoredHash()
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");
            // After an online sign-in, the stored user's password column must differ from the
            // typed password.
            Assert.NotEqual("basket1", NordeZa.App.Database.Database.Table<Usuario>().FirstAsync().Result.password);

            Phone.Start(keepData: true);
            // Offline is set after the relaunch, so the following sign-ins take the offline path
            // against the stored value.
            Preferences.Set("offlineMode", true);

            Assert.Contains("Offline sign-in failed.", Phone.SignIn("coach@acb.example", "wrong"));
            // Dismisses the failure alert so the login fields can be used again.
            Phone.Run("ok");
            Assert.StartsWith("=== HomePage ===", Phone.SignIn("coach@acb.example", "basket1"));
        }

        [Fact]
        public void OpeningACollectionLoadsItsSlides()
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");

            var screen = Phone.Reach("HomeColeccionesPage", "tap Pick and roll defence");

            Assert.StartsWith("=== HomeColeccionesPage ===", screen);
            Assert.Contains("- [ ]\n  Ball screen at the top", screen);
            Assert.Contains("Recover to the big", screen);
        }

        [Fact]
        public void DownloadingTheSelectedSlidesWritesTheirFilesAndMarksThemDownloaded()
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");

            // Opening the collection, ticking the "[ ]" box and tapping the download icon brings
            // up a confirmation that counts 3 elements.
            Assert.Contains("Se descargaran 3 elementos", Phone.Shows("Se descargaran", "tap Pick and roll defence", "tap [ ]", "tap ico_downloads_blanco.svg"));
            // yes confirms the download and ok dismisses the next alert. The finish message
            // arrives later, which is why Until waits for it.
            Phone.Run("yes", "ok");
            Phone.Until(s => s.Contains("The download has finished."));

            // One .mp4 file per downloaded element is written under files/media in the app data
            // folder.
            Assert.Equal(3, Directory.GetFiles(Path.Combine(Phone.DataFolder, "files", "media"), "*.mp4").Length);
            // After the finish alert is dismissed and a short wait, no slide may still be labelled
            // pending.
            Assert.DoesNotContain("Pending download", Phone.Run("ok", "wait 1"));
        }

        [Fact]
        public void OfflineModeStopsADownloadWithItsAlert()
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");
            Phone.Run("tap Pick and roll defence", "tap [ ]", "tap ico_downloads_blanco.svg");
            // Offline is switched on after the download is requested but before it is confirmed,
            // so confirming must stop with the alert.
            Preferences.Set("offlineMode", true);

            var screen = Phone.Shows("No connection", "yes");

            Assert.Contains("No connection", screen);
            // Passes whether the media folder was never created or exists but is empty.
            Assert.False(Directory.Exists(Path.Combine(Phone.DataFolder, "files", "media")) && Directory.EnumerateFiles(Path.Combine(Phone.DataFolder, "files", "media")).Any());
        }
    }
}
