/*
 * Runs a video player page on the shared MediaManager player. On appearing it sets the volume from
 * the view model and subscribes to the player's position, state, item and finish events. On
 * disappearing it stops playback, resets speed and zoom, unsubscribes, and removes and disposes
 * the video view. The first tap on the big play button creates a VideoView, adds it to the content
 * area and plays the view model's source from its start position, bounded by the end position if
 * one is set; later taps play or pause. Player events are moved to the main thread, where they
 * update the slider, the position label and the view model flags. The slider holds a percentage of
 * the current slide's duration, counted from the start offset.
 */
using NordeZa.Base;
using NordeZa.Utils;
using FFImageLoading;
using MediaManager;
using MediaManager.Forms;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using MediaManager.Player;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.Device;
using PositionChangedEventArgs = MediaManager.Playback.PositionChangedEventArgs;

namespace NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Features\\Colecciones\\HomeColecciones\\ElementsPlayer\\ElementsPlayerPage.xaml")]
    public partial class ElementsPlayerPage : BasePage
    {
        /// <summary>
        /// Set while UpdateMediaPosition writes the slider, so customSlider_ValueChanged ignores
        /// that change instead of seeking the player to where it already is.
        /// </summary>
        bool _eventosOff;

        /// <summary>
        /// Named parts of the page layout that the handlers below read and change.
        /// </summary>
        private BasePage ElementsPlayer;
        private StackLayout pageBackground;
        private Grid areaHeader;
        private Label UsrName;
        private AiForms.Layouts.RepeatableWrapLayout sectionsFirstRowListView;
        private StackLayout areaCentral;
        private Grid zonaVideo;
        private StackLayout contentVideo;
        private Xamarin.CommunityToolkit.UI.Views.MediaElement mediaElement;
        private StackLayout videoControlsMain;
        private Grid ControlsRow;
        private StackLayout zoomStack;
        private StackLayout zoomTools;
        private Grid ZoomViewsControls;
        private StackLayout ZoomIn;
        private StackLayout ZoomUp;
        private StackLayout ZoomOut;
        private StackLayout ZoomLeft;
        private StackLayout ZoomDown;
        private StackLayout ZoomRight;
        private Grid Controles_Reprod_Main;
        private StackLayout Controles_videoPlayer;
        private Grid VideoControlsSecondLine;
        private Slider videoSlider;
        private Label positionLabel;
        private AbsoluteLayout BigPlayButton;

        /// <summary>
        /// Each access returns the library's current shared instance, which outlives this page, so
        /// the handlers attached in ActivarReproductor must be detached in DesactivarReproductor.
        /// </summary>
        IMediaManager MediaManager => CrossMediaManager.Current;

        public ElementsPlayerPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setup here pairs with the teardown in OnDisappearing, so the player handlers are
        /// attached only while the page is shown.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            ActivarReproductor();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DesactivarReproductor();
        }

        /// <summary>
        /// Requires BindingContext to be an ElementsPlayerViewModel, or the cast throws. VolumeOn
        /// maps to a volume of 10 or 0, the same mapping MuteAudio uses.
        /// </summary>
        private void ActivarReproductor()
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            MediaManager.Init();
            MediaManager.Volume.CurrentVolume = vm.VolumeOn ? 10 : 0;
            MediaManager.PositionChanged += MMedia_PositionChanged;
            MediaManager.StateChanged += MMedia_StateChanged;
            MediaManager.MediaItemChanged += MMedia_ItemChanged;
            MediaManager.MediaItemFinished += MMedia_Finished;
            // OnSizeAllocated runs the same two margin steps again, so the layout is corrected
            // both on appearance and on each size change.
            pageBackground.Margin = PageDynamicMargin;
            CorrectMarginForVideoPlayer();
        }

        /// <summary>
        /// Clearing VideoSource first means a later play tap only creates a new view once the view
        /// model sets a source again.
        /// </summary>
        private void DesactivarReproductor()
        {
            try
            {
                var vm = (ElementsPlayerViewModel)BindingContext;
                vm.VideoSource = "";
                MediaManager.Stop();
                MediaManager.MediaPlayer.Stop();
                // Speed and scale go back to 1, and the big button is shown again, so the next
                // visit starts at normal rate, unzoomed, with the play button ready.
                MediaManager.Speed = 1;
                mediaElement.Scale = 1d;
                BigPlayButton.IsVisible = true;
                BigPlayButton.IsEnabled = true;
                // Removes the same four handlers added in ActivarReproductor; without this the
                // shared player would keep calling into this page after it has gone.
                MediaManager.PositionChanged -= MMedia_PositionChanged;
                MediaManager.StateChanged -= MMedia_StateChanged;
                MediaManager.MediaItemChanged -= MMedia_ItemChanged;
                MediaManager.MediaItemFinished -= MMedia_Finished;

                // Detach the view from the layout before disposing it, so the layout never holds a
                // disposed view, and let go of it, so the next play creates a new one.
                if (vm.MediaManagerVideoView is not null)
                {
                    contentVideo.Children.Remove(vm.MediaManagerVideoView);
                    if (!vm.MediaManagerVideoView.TryDispose())
                    {
                        // A failed dispose goes to the catch below, which skips the null
                        // assignment.
                        throw new Exception("VideoView dispose failure");
                    }
                    vm.MediaManagerVideoView = null;
                }
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, nameof(NordeZa) + ".ElementsPlayerPage." + nameof(DesactivarReproductor), true, isShowCancelBtn: true);
            }
        }

        private async void Initialize()
        {
            videoSlider.Value = 0;
        }

        /// <summary>
        /// Runs on every size change, such as a rotation, so the margins follow the new size.
        /// </summary>
        protected async override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            pageBackground.Margin = PageDynamicMargin;
            CorrectMarginForVideoPlayer();
        }

        /// <summary>
        /// Being async void, callers do not wait for it; the 100 ms delay puts the margin change
        /// after the current call returns. A single-value Thickness sets all four sides: 28 on
        /// Android, 0 elsewhere.
        /// </summary>
        async void CorrectMarginForVideoPlayer()
        {
            await Task.Delay(100);
            var margin = (DeviceInfo.Platform == DevicePlatform.Android) ? 28 : 0;
            areaHeader.Margin = new Thickness(
                margin
                );
        }

        /// <summary>
        /// Toggles VolumeOn and applies the matching volume at once, 10 when on and 0 when off.
        /// </summary>
        void MuteAudio(object sender, EventArgs args)
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            vm.VolumeOn = !vm.VolumeOn;
            MediaManager.Volume.CurrentVolume = vm.VolumeOn ? 10 : 0;
        }

        /// <summary>
        /// The big button is hidden and disabled before the await, so it cannot be tapped again
        /// while playback is starting. As async void, any exception is handled here rather than
        /// passed to the caller.
        /// </summary>
        async void OnPlayPauseButtonClicked(object sender, EventArgs args)
        {
            try
            {
                BigPlayButton.IsVisible = false;
                BigPlayButton.IsEnabled = false;
                await CreateOrPlayVideo();
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, nameof(NordeZa) + ".ElementsPlayerPage." + nameof(OnPlayPauseButtonClicked), false, isShowCancelBtn: true);
            }
        }

        /// <summary>
        /// The slider holds percent of the slide's duration. Changes of 2 points or less never
        /// seek; they only refresh the timer text. Example: Duration 60, start offset 30 s, slider
        /// moved from 10 to 50 gives 50 * 60 / 100 = 30, plus 30, so it seeks to 60 s. While the
        /// player is Stopped or Failed, the slider snaps back to 0 instead.
        /// </summary>
        void customSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (!_eventosOff)
            {
                var vm = BindingContext as ElementsPlayerViewModel;
                if (Math.Abs(e.NewValue - e.OldValue) > 2)
                {
                    if (MediaManager.State != MediaPlayerState.Stopped &&
                        MediaManager.State != MediaPlayerState.Failed)
                    {
                        var offsetTo = e.NewValue * vm.CurrentSlide.Duration / 100;
                        offsetTo += vm.MediaPostionStart.TotalSeconds;
                        MediaManager.SeekTo(TimeSpan.FromSeconds(offsetTo));
                    }
                    else
                    {
                        videoSlider.Value = 0;
                    }
                }
                UpdateTimerValue();
            }
        }

        /// <summary>
        /// A non-empty source and no visible child in contentVideo mean no video is shown yet, so a
        /// view is created and playback starts; otherwise the tap toggles the current video.
        /// </summary>
        async Task CreateOrPlayVideo()
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            try
            {
                if (vm != null)
                {
                    if (!string.IsNullOrEmpty(vm.VideoSource) && !contentVideo.Children.Any(x => x.IsVisible == true))
                    {
                        // Creates and adds a view only when the view model holds none, so a stored
                        // view is reused.
                        AddVideoControl(null);

                        await SetSourceAndPlay();
                    }
                    // A fresh SetSourceAndPlay has started playback already, so only a tap on a
                    // video that is there plays or pauses it. States such as Loading or
                    // Buffering leave playback alone.
                    else
                    {
                        switch (MediaManager.State)
                        {
                            case MediaPlayerState.Paused or MediaPlayerState.Stopped:
                                await MediaManager.Play();
                                break;
                            case MediaPlayerState.Playing:
                                await MediaManager.Pause();
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Runs after both the new-video path and the toggle path, so each tap starts the
                // view model's timers.
                vm.StartTimersCommand.Execute(null);
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, nameof(NordeZa) + ".ElementsPlayerPage." + nameof(CreateOrPlayVideo), false, isShowCancelBtn: true);
            }
            
        }

        /// <summary>
        /// new Uri throws UriFormatException for a relative or malformed source. When
        /// MediaPostionEnd is set, playback is bounded by both start and end; otherwise only the
        /// start is given.
        /// </summary>
        async Task SetSourceAndPlay()
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            IMediaItem item = new MediaItem(new Uri(vm.VideoSource).AbsoluteUri);
            if (vm.MediaPostionEnd is not null)
                 await MediaManager.Play(item, vm.MediaPostionStart, (TimeSpan)vm.MediaPostionEnd);
            else await MediaManager.Play(item, vm.MediaPostionStart);
            // Updates the slider and label straight away instead of waiting for the first
            // PositionChanged event.
            UpdateMediaPosition(vm);
        }

        /// <summary>
        /// Returns the stream from GetVideoStream; the bare throw passes an HttpRequestException on
        /// with its original stack trace.
        /// </summary>
        async Task<Stream> ConvertUrlToStreamPlay(string videoSource)
        {
            Stream stream = new MemoryStream();
            try
            {
                stream = await GetVideoStream(videoSource);
            }
            catch (HttpRequestException)
            {
                throw;
            }

            return stream;
        }

        /// <summary>
        /// The view hides its own controls and has AutoPlay off; playback begins through
        /// SetSourceAndPlay. The Duration binding has no explicit source, so it resolves against
        /// the BindingContext the view inherits from the page once it is added, written both ways
        /// with TimeSpanVideoDuration.
        /// </summary>
        void AddVideoControl(string videoSource)
        {
            try
            {
                var vm = (ElementsPlayerViewModel)BindingContext;
                if (vm.MediaManagerVideoView is null)
                {
                    MediaManager.Forms.VideoView mediaManagerVideoView = new()
                    {
                        ShowControls = false,
                        VideoAspect = global::MediaManager.Video.VideoAspectMode.AspectFit,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        AutoPlay = false
                    };
                    mediaManagerVideoView.SetBinding(global::MediaManager.Forms.VideoView.DurationProperty, new Binding(nameof(vm.TimeSpanVideoDuration), BindingMode.TwoWay));
                    vm.MediaManagerVideoView = mediaManagerVideoView;
                    contentVideo.Children.Add(mediaManagerVideoView);
                }

            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, nameof(NordeZa) + ".ElementsPlayerPage." + nameof(AddVideoControl), false, isShowCancelBtn: true);
            }
        }

        /// <summary>
        /// Replaces the stored view with a new one built with the same settings, apart from
        /// AutoPlay. It needs a stored view, because its Height is read. contentVideo is pinned to
        /// that old height, so the area keeps its size while the new view lays out.
        /// </summary>
        async Task UpdateVideoControl()
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            contentVideo.Children.Remove(vm.MediaManagerVideoView);
            contentVideo.HeightRequest = vm.MediaManagerVideoView.Height;
            MediaManager.Forms.VideoView mediaManagerVideoView = new()
            {
                ShowControls = false,
                VideoAspect = global::MediaManager.Video.VideoAspectMode.AspectFit,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            mediaManagerVideoView.SetBinding(global::MediaManager.Forms.VideoView.DurationProperty, new Binding(nameof(vm.TimeSpanVideoDuration), BindingMode.TwoWay));
            contentVideo.Children.Add(mediaManagerVideoView);
            vm.MediaManagerVideoView = mediaManagerVideoView;
        }

        /// <summary>
        /// The slider uses the event's position when one is given, while the label and
        /// MediaElementPosition always read MediaManager.Position. Example: start 30 s, position 45
        /// s, Duration 60 gives 15000 * 100 / 60000 = 25. The colons are escaped because custom
        /// TimeSpan formats need literal separators escaped.
        /// </summary>
        void UpdateMediaPosition(ElementsPlayerViewModel vm, PositionChangedEventArgs args = null)
        {
            var mediaPosition = args is not null ? args.Position : MediaManager.Position;
            vm.MediaElementPosition = MediaManager.Position;
            positionLabel.Text = MediaManager.Position.ToString("hh\\:mm\\:ss");
            vm.SliderPosition = positionLabel.Text;
            var progresMedia = mediaPosition.TotalMilliseconds - vm.MediaPostionStart.TotalMilliseconds;
            var sliderDuration = vm.CurrentSlide.Duration * 1000;
            _eventosOff = true;
            videoSlider.Value = progresMedia * 100 / sliderDuration;
            _eventosOff = false;
        }

        /// <summary>
        /// The player may raise this event off the main thread; the view model is captured now, and
        /// the label and slider are updated on the main thread.
        /// </summary>
        private void MMedia_PositionChanged(object sender, PositionChangedEventArgs args)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            Device.BeginInvokeOnMainThread(() => PositionChanged_MainThread(vm, args));
        }

        /// <summary>
        /// Skips updates until the player reports a nonzero duration, that is, until the media
        /// length is known.
        /// </summary>
        void PositionChanged_MainThread(ElementsPlayerViewModel vm, PositionChangedEventArgs args)
        {
            if (args is not null)
            {
                if (MediaManager.Duration.TotalMilliseconds > 0)
                {
                    UpdateMediaPosition(vm, args);
                }
            }
        }

        /// <summary>
        /// Same hand-off to the main thread as for position changes, because the handling touches
        /// view model flags and controls.
        /// </summary>
        void MMedia_StateChanged(object sender, StateChangedEventArgs args)
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            Device.BeginInvokeOnMainThread(() => MMedia_StateChanged_MainThread(vm, args));
        }

        /// <summary>
        /// Loading, Stopped and Buffering clear IsPlayingVideo. Buffering also sets IsBusy, which
        /// Playing and Failed clear.
        /// </summary>
        void MMedia_StateChanged_MainThread(ElementsPlayerViewModel vm, StateChangedEventArgs args)
        {
            try
            {
                switch (args.State)
                {
                    case MediaPlayerState.Loading:
                        vm.IsPlayingVideo = false;
                        break;
                    case MediaPlayerState.Stopped:
                        vm.IsPlayingVideo = false;
                        break;
                    case MediaPlayerState.Buffering:
                        vm.IsPlayingVideo = false;
                        vm.IsBusy = true;
                        break;
                    case MediaPlayerState.Playing:
                        vm.IsBusy = false;
                        vm.IsPlayingVideo = true;
                        UpdateMediaPosition(vm);
                        break;
                    case MediaPlayerState.Paused:
                        vm.IsPlayingVideo = false;
                        UpdateTimerValue();
                        UpdateMediaPosition(vm);
                        // Seeks to the position UpdateMediaPosition has just stored, so the paused
                        // player matches the displayed time.
                        MediaManager.SeekTo(vm.MediaElementPosition);
                        break;
                    case MediaPlayerState.Failed:
                        vm.IsBusy = false;
                        vm.ShowDialog("MediaPlayer", "Failed to play video: " + vm.VideoSource, "OK");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, "CytaLia.HomeAnalisisPage.xaml.cs.Mmedia_StateChanged", false, isShowCancelBtn: true);
            }
        }

        void MMedia_ItemChanged(object sender, MediaItemEventArgs args)
        {
        }

        /// <summary>
        /// After this, a tap on the big button finds the visible view and takes the Stopped branch
        /// of CreateOrPlayVideo, which calls Play.
        /// </summary>
        void MMedia_Finished(object sender, MediaItemEventArgs args)
        {
            MediaManager.Stop();
            MediaManager.SeekToStart();
            // The player may report the end off the main thread; the button is changed on it.
            Device.BeginInvokeOnMainThread(() =>
            {
                BigPlayButton.IsVisible = true;
                BigPlayButton.IsEnabled = true;
            });
        }

        /// <summary>
        /// FullScreenDisabled true means the normal layout. The flag is toggled first, and then the
        /// matching layout is applied.
        /// </summary>
        void FullScreen(object sender, EventArgs args)
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            vm.FullScreenDisabled = !vm.FullScreenDisabled;
            if (vm.FullScreenDisabled)
            {

                HideFullScreen();

            }
            else
            {

                ShowFullScreen();

            }
        }

        /// <summary>
        /// Moves the view model to the next media file and waits for InitVideo before playing. It
        /// plays in whatever view is present, without calling AddVideoControl.
        /// </summary>
        async void SwapVideoTapped(object sender, EventArgs args)
        {
            try
            {
                var vm = BindingContext as ElementsPlayerViewModel;
                vm.SetNextMediaFile();
                await vm.InitVideo();
                await SetSourceAndPlay();
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, AuxTools.WhoAmI("SwapVideoTapped"), false, isShowCancelBtn: true);
            }

        }

        /// <summary>
        /// Hides the header and controls and turns the page black. The big button is enabled, but
        /// its visibility is not changed.
        /// </summary>
        void ShowFullScreen()
        {
            areaHeader.IsVisible = false;
            areaHeader.IsEnabled = false;
            videoControlsMain.IsVisible = false;
            videoControlsMain.IsEnabled = false;
            BigPlayButton.IsEnabled = true;       
            this.ElementsPlayer.BackgroundColor = Color.Black;
        }

        void HideFullScreen()
        {
            areaHeader.IsVisible = true;
            areaHeader.IsEnabled = true;
            videoControlsMain.IsVisible = true;
            videoControlsMain.IsEnabled = true;
            this.ElementsPlayer.BackgroundColor = Color.White;
        }

        /// <summary>
        /// Refreshes TimerValue from the player's position after the view model's step command
        /// runs.
        /// </summary>
        void StepBackward(object sender, EventArgs args)
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            vm.StepBackwardCommand.Execute(null);
            UpdateTimerValue();
        }

        void StepForward(object sender, EventArgs args)
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            vm.StepForwardCommand.Execute(null);
            UpdateTimerValue();
        }

        /// <summary>
        /// Pads each field by hand to two digits. Example: 1 h 5 min 7 s gives "01:05:07".
        /// </summary>
        void UpdateTimerValue()
        {
            ElementsPlayerViewModel vm = BindingContext as ElementsPlayerViewModel;
            var currentTime = MediaManager.Position;
            string ceroHoras = (currentTime.Hours < 10) ? "0" : string.Empty;
            string ceroMinutos = (currentTime.Minutes < 10) ? "0" : string.Empty;
            string ceroSegundos = (currentTime.Seconds < 10) ? "0" : string.Empty;
            vm.TimerValue = $"{ceroHoras}{currentTime.Hours}:{ceroMinutos}{currentTime.Minutes}:{ceroSegundos}{currentTime.Seconds}";
        }

        /// <summary>
        /// Showing or hiding the screen controls also clears ZoomControlsIn.
        /// </summary>
        void ScreenControlsTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            vm.ScreenControlsIn = !vm.ScreenControlsIn;
            vm.ZoomControlsIn = false;
        }

        /// <summary>
        /// A tap on the video only leaves full screen; it never enters it.
        /// </summary>
        void ContentVideoTapped(object sender, EventArgs e)
        {
            var vm = BindingContext as ElementsPlayerViewModel;
            if (!vm.FullScreenDisabled)
            {
                vm.FullScreenDisabled = true;
                HideFullScreen();
            }
        }

        /// <summary>
        /// Works only once the player reports a nonzero duration. Closing collapses the zoom tools
        /// to zero size and resets the view to scale 1, centred on anchor 0.5, 0.5. Opening sizes
        /// the tools to 100 by 70.
        /// </summary>
        void ZoomControlsTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (MediaManager.Duration > TimeSpan.Zero)
            {
                vm.ZoomControlsIn = !vm.ZoomControlsIn;
                if(!vm.ZoomControlsIn)
                {
                    zoomTools.IsEnabled = false;
                    zoomTools.WidthRequest = 0;
                    zoomTools.HeightRequest = 0;
                    zoomStack.HeightRequest = 0;
                    vm.MediaManagerVideoView.Scale = 1;
                    vm.MediaManagerVideoView.AnchorX = 0.5;
                    vm.MediaManagerVideoView.AnchorY = 0.5;
                }
                else
                {
                    zoomTools.IsEnabled = true;
                    zoomTools.WidthRequest = 100;
                    zoomTools.HeightRequest = 70;
                    zoomStack.HeightRequest = 70;
                }
                CheckZoomControlsEnabled();
            }
        }

        /// <summary>
        /// Scale moves in steps of 0.5 between 1 and 5. Growing is allowed up to 4.5, so 4.5
        /// becomes 5 and stops there.
        /// </summary>
        void ZoomInTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (vm.MediaManagerVideoView.Scale >= 1 && vm.MediaManagerVideoView.Scale <= 4.5)
            {
                vm.MediaManagerVideoView.Scale += 0.5d;
            }
            CheckZoomControlsEnabled();
        }

        /// <summary>
        /// Shrinking is allowed from 1.5, so the scale never goes below 1. Example: 1.5 becomes 1,
        /// and a further tap leaves it at 1.
        /// </summary>
        void ZoomOutTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (vm.MediaManagerVideoView.Scale >= 1.5 && vm.MediaManagerVideoView.Scale <= 5)
            {
                vm.MediaManagerVideoView.Scale -= 0.5d;
            }
            CheckZoomControlsEnabled();
        }

        /// <summary>
        /// Lowering AnchorY moves the scale origin toward the top edge, so the zoomed view shows
        /// more of the upper part. Math.Abs keeps a tiny negative, left by repeated 0.1
        /// subtraction, from going below zero.
        /// </summary>
        void ZoomUpTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (vm.MediaManagerVideoView.AnchorY >= 0.1 && vm.MediaManagerVideoView.AnchorY <= 1)
            {
                vm.MediaManagerVideoView.AnchorY = Math.Abs(vm.MediaManagerVideoView.AnchorY - 0.1);
            }
            CheckZoomControlsEnabled();
        }

        /// <summary>
        /// Moves AnchorX toward the left edge by 0.1 while it is at least 0.1, so more of the left
        /// side stays in view.
        /// </summary>
        void ZoomLeftTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (vm.MediaManagerVideoView.AnchorX >= 0.1 && vm.MediaManagerVideoView.AnchorX <= 1)
            {
                vm.MediaManagerVideoView.AnchorX = Math.Abs(vm.MediaManagerVideoView.AnchorX - 0.1);
            }
            CheckZoomControlsEnabled();
        }

        /// <summary>
        /// Raises AnchorY by 0.1 while it is at most 0.9, moving the view toward the bottom, up to
        /// about 1.
        /// </summary>
        void ZoomDownTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (vm.MediaManagerVideoView.AnchorY >= 0 && vm.MediaManagerVideoView.AnchorY <= 0.9)
            {
                vm.MediaManagerVideoView.AnchorY = Math.Abs(vm.MediaManagerVideoView.AnchorY + 0.1);
            }
            CheckZoomControlsEnabled();
        }

        /// <summary>
        /// Raises AnchorX by 0.1 while it is at most 0.9, moving the view toward the right edge, up
        /// to about 1.
        /// </summary>
        void ZoomRightTapped(object sender, EventArgs e)
        {
            var vm = (ElementsPlayerViewModel)BindingContext;
            if (vm.MediaManagerVideoView.AnchorX >= 0 && vm.MediaManagerVideoView.AnchorX <= 0.9)
            {
                vm.MediaManagerVideoView.AnchorX = Math.Abs(vm.MediaManagerVideoView.AnchorX + 0.1);
            }
            CheckZoomControlsEnabled();
        }
    }
}
