/*
 * Checks the video player page that opens from a slide: its source, clock and slider, step
 * buttons, speed, mute, full screen, media switching, zoom, and the clean-up on going back. Open
 * signs in, opens the first collection and taps a slide. Each test then drives the page with Phone
 * commands and reads state from the MediaManager player and from the page's view model. Positions
 * are counted from the start of the clip. A slide that begins 2 s into its video therefore reads 2
 * s at its own start.
 */
using System;
using System.Linq;
using MediaManager;
using MediaManager.Player;
using NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace NordeZa.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// The shared MediaManager instance, read directly to see what the page's commands did to
        /// playback.
        /// </summary>
        private static IMediaManager Player => CrossMediaManager.Current;

        /// <summary>
        /// The binding context of the page on top of the navigation stack. The cast only succeeds
        /// while the player page is that page.
        /// </summary>
        private static ElementsPlayerViewModel ViewModel => (ElementsPlayerViewModel)((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext;

        // The first slide of the first collection: 12 s of a clip, from 2 s to 14 s.
        private static string Open(string slide = "Ball screen at the top")
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");
            Phone.Reach("HomeColeccionesPage", "tap Pick and roll defence");
            // Returns the screen once the player page is showing.
            return Phone.Reach("ElementsPlayerPage", "tap " + slide);
        }

        // Plays, pauses, and moves the slider to the given share of the slide.
        private static string PausedAt(double percent)
        {
            // Pausing first stops playback from moving the position on between the slide and the
            // asserts.
            Phone.Run("tap Play", "tap Pause");
            // The invariant culture makes the command always carry a dot decimal, whatever the
            // machine's culture.
            return Phone.Run("slide videoSlider " + percent.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void PlayRunsTheClockFromTheSlideStartAndPauseStopsIt()
        {
            Assert.StartsWith("=== ElementsPlayerPage ===", Open());
            // Nothing is downloaded yet, so the source is the remote URL of the slide's first
            // media.
            Assert.Equal("http://media.sportsanalytics.example/media/m1.mp4", ViewModel.VideoSource);

            // Waits until the toggle reads Pause, meaning playback has started. By then the
            // one-second wait has already run.
            var screen = Phone.Shows("[button Pause]", "tap Play", "wait 1");
            Assert.Contains("[button Pause]", screen);
            // Starting from the slide's 2 s start, a second of playing must pass 2.5 s.
            Assert.True(Player.Position >= TimeSpan.FromSeconds(2.5));

            screen = Phone.Run("tap Pause");
            // Captured right after Pause, so the equality after the half-second wait proves the
            // clock stopped.
            var position = Player.Position;
            Assert.Contains("[button Play]", Phone.Shows("[button Play]", "wait 0.5"));
            Assert.Equal(MediaPlayerState.Paused, Player.State);
            Assert.Equal(position, Player.Position);
            // The page's clock shows the same clip position in hh:mm:ss.
            Assert.Contains(position.ToString("hh\\:mm\\:ss"), screen);
        }

        [Fact]
        public void ADownloadedSlidePlaysItsFileAndOfflineWithoutOneGoesBack()
        {
            Phone.Start();
            Phone.SignIn("coach@acb.example", "basket1");
            // Downloads the collection's selected slides first, so the slide opened next has a
            // local file.
            Phone.Run("tap Pick and roll defence", "tap [ ]", "tap ico_downloads_blanco.svg", "yes", "ok");
            Phone.Until(s => s.Contains("The download has finished."));
            Phone.Reach("ElementsPlayerPage", "ok", "wait 1", "tap Ball screen at the top");
            // Once the file is downloaded, the source is the local path under files/media rather
            // than the remote URL.
            Assert.EndsWith("/files/media/m1.mp4", ViewModel.VideoSource);

            // Open reinstalls the app and wipes the download. This slide is opened online first,
            // then tapped again offline, when it has no local file.
            Open("Recover to the big");
            Phone.Reach("HomeColeccionesPage", "tap ico_volverAtras_activo.svg");
            Preferences.Set("offlineMode", true);
            Phone.Run("tap Recover to the big");
            var screen = Phone.Until(s => s.Contains("No connection"));

            Assert.Contains("No connection", screen);
            // The player page is not opened offline: the alert shows over the slide list.
            Assert.StartsWith("=== HomeColeccionesPage ===", screen);
        }

        [Fact]
        public void TheSliderSeeksWithinTheSlideAndFollowsTheClock()
        {
            Open();

            // 50% of the 12 s slide is 6 s past its 2 s start. The player therefore sits at 8 s
            // and the clock reads 00:00:08.
            var screen = PausedAt(50);

            Assert.Equal(8, Player.Position.TotalSeconds, 1);
            Assert.Contains("00:00:08", screen);
            // After another play and pause, the slider still prints at 50, in step with the clock.
            Assert.Contains("<slider videoSlider 50", Phone.Run("tap Play", "tap Pause", "slide videoSlider 50"));
        }

        [Fact]
        public void StepsMoveThreeSecondsAndStepBackNeedsThreeSecondsToGo()
        {
            Open();
            // 0% is the slide start, 2 s into the clip.
            PausedAt(0);
            Assert.Equal(2, Player.Position.TotalSeconds, 1);

            // +3s from 2 s gives 5 s, and -3s brings it back to 2 s.
            Phone.Run("tap +3s");
            Assert.Equal(5, Player.Position.TotalSeconds, 1);
            Phone.Run("tap -3s");
            Assert.Equal(2, Player.Position.TotalSeconds, 1);
            // At 2 s a further -3s does nothing, because there are fewer than 3 s behind the
            // position.
            Phone.Run("tap -3s");
            Assert.Equal(2, Player.Position.TotalSeconds, 1);
            // 2 s plus 10 s minus 1 s gives 11 s.
            Phone.Run("tap +10s", "tap -1s");
            Assert.Equal(11, Player.Position.TotalSeconds, 1);
            // -10s from 11 s lands at 1 s, before the slide's 2 s start. The backward limit is
            // therefore the clip's start, not the slide's.
            Phone.Run("tap -10s");
            Assert.Equal(1, Player.Position.TotalSeconds, 1);
        }

        [Fact]
        public void SpeedGoesFromAQuarterToTwiceInQuarters()
        {
            Open();
            // Tapping Faster before playing leaves the speed at 1.
            Phone.Run("tap Screen controls", "tap Faster");
            Assert.Equal(1, Player.Speed);

            Phone.Run("tap Play", "tap Pause");
            // Quarter steps from 1 would reach 2.25 after five taps. The speed reaches the cap of
            // 2 after four taps and the fifth is ignored. The label is printed on its own line.
            var screen = Phone.Run("tap Faster", "tap Faster", "tap Faster", "tap Faster", "tap Faster");
            Assert.Equal(2, Player.Speed);
            Assert.Contains("\n2x\n", screen);
            // Seven quarter steps down from 2 reach the floor of 0.25, so the eighth tap is
            // ignored.
            for (var i = 0; i < 8; i++)
                screen = Phone.Run("tap Slower");
            Assert.Equal(0.25f, Player.Speed);
            Assert.Contains("\n0.25x\n", screen);
        }

        [Fact]
        public void MuteIsRememberedForTheNextVideo()
        {
            Open();
            // Unmute flips the button to Mute, and the player volume then reads 10.
            Assert.Contains("[button Mute]", Phone.Shows("[button Mute]", "tap Play", "tap Unmute"));
            Assert.Equal(10, Player.Volume.CurrentVolume);

            // The sound choice must survive leaving the page and opening a different slide.
            Phone.Reach("HomeColeccionesPage", "tap ico_volverAtras_activo.svg");
            Phone.Reach("ElementsPlayerPage", "tap Recover to the big");

            Assert.True(ViewModel.VolumeOn);
            Assert.Contains("[button Mute]", Phone.Shows("[button Mute]", "tap Play"));
        }

        [Fact]
        public void FullScreenHidesTheControlsUntilTheVideoIsTapped()
        {
            Open();
            // Full screen prints only the video view: neither the slide title nor the play
            // controls.
            var screen = Phone.Shows("[VideoView]", "tap Play", "tap Screen controls", "tap Full screen");

            Assert.DoesNotContain("Ball screen at the top", screen);
            Assert.DoesNotContain("[button Pause]", screen);
            Assert.Contains("[VideoView]", screen);
            // Tapping the video's container brings the controls back.
            Assert.Contains("[button Pause]", Phone.Shows("[button Pause]", "tap contentVideo"));
        }

        [Fact]
        public void NextMediaSwapsToTheSlidesOtherVideo()
        {
            Open();

            // Next media switches the page to the slide's second video while it plays.
            Phone.Run("tap Play", "tap Next media");

            Assert.Equal("http://media.sportsanalytics.example/media/m2.mp4", ViewModel.VideoSource);
            Assert.Equal("m2", ViewModel.CurrentMedia.IdMedia);
        }

        [Fact]
        public void ZoomStaysBetweenOneAndFiveAndPanningWithinTheAnchors()
        {
            Open();
            // The zoom controls are reached from the screen controls menu after pausing.
            Phone.Run("tap Play", "tap Pause", "tap Screen controls", "tap Zoom");

            // Nine taps go past the limit, so the scale stops at 5 and Zoom in is disabled. Nine
            // Zoom out taps likewise stop at 1 and disable Zoom out.
            for (var i = 0; i < 9; i++)
                Phone.Run("tap Zoom in");
            Assert.Equal(5, ViewModel.MediaManagerVideoView.Scale);
            Assert.False(ViewModel.ZoomInEnabled);
            for (var i = 0; i < 9; i++)
                Phone.Run("tap Zoom out");
            Assert.Equal(1, ViewModel.MediaManagerVideoView.Scale);
            Assert.False(ViewModel.ZoomOutEnabled);

            // Seven Left taps push AnchorX to 0.1 or below. Left is then disabled while Right
            // stays enabled.
            for (var i = 0; i < 7; i++)
                Phone.Run("tap Left");
            Assert.InRange(ViewModel.MediaManagerVideoView.AnchorX, 0, 0.1);
            Assert.False(ViewModel.ZoomLeftEnabled);
            Assert.True(ViewModel.ZoomRightEnabled);
            // One Zoom in from scale 1 gives 1.5, printed with AnchorX at 0 and AnchorY at 0.5.
            Assert.Contains("[VideoView zoom 1.5 at 0,0.5]", Phone.Run("tap Zoom in"));
        }

        [Fact]
        public void BackReturnsToTheSlidesAndReleasesThePlayer()
        {
            Open();
            // Speed is raised while playing, so the checks after leaving can show it reset to 1.
            Phone.Run("tap Play", "tap Screen controls", "tap Faster");
            // Both are kept before going back, because the view model drops its view and clears
            // its source on leaving.
            var player = ViewModel;
            var view = player.MediaManagerVideoView;

            var screen = Phone.Reach("HomeColeccionesPage", "tap ico_volverAtras_activo.svg");

            Assert.StartsWith("=== HomeColeccionesPage ===", screen);
            Assert.Equal(MediaPlayerState.Stopped, Player.State);
            Assert.Equal(1, Player.Speed);
            // The old video view is detached from its parent.
            Assert.Null(view.Parent);
            Assert.Null(player.MediaManagerVideoView);
            Assert.Equal("", player.VideoSource);

            // The same player shown again plays its next video in a new view.
            Phone.Reach("ElementsPlayerPage", "back");
            Assert.Contains("[VideoView]", Phone.Shows("[VideoView]", "tap Next media", "tap Play"));
        }
    }
}
