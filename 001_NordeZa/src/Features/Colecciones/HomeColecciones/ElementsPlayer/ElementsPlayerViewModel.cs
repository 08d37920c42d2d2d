/*
 * Runs the player page for one slide. Navigation hands in a Slide, InitVideo picks one of its
 * media items and publishes its local or remote path as VideoSource, and the play/pause command
 * starts a repeating device timer. That timer polls the CrossMediaManager position into TimerValue
 * until it is paused, the end is reached or the page disappears. The speed and seek commands act
 * on the same MediaManager. Nearly every property is bindable and raises change notifications only
 * when its value really changes. Three CustomStopwatch fields hold the timing state shared by
 * StartTimer, ActualizarTiempos, PauseTimer and OnDissapering.
 */
namespace NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer
{
    #region Using

    using MediaManager;
    using NordeZa.Base;
    using NordeZa.Enums;
    using NordeZa.Services.DeviceMargins;
    using NordeZa.Services.Navigation;
    using NordeZa.Services.Translation;
    using NordeZa.Extensions;
    using NordeZa.Models.ReportSlides;
    using NordeZa.Utils;
    using MediaManager.Forms;
    using MediaManager.Player;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using System.Linq;
    using NordeZa.Models.InternalModels;
    using Newtonsoft.Json;
    using System.Windows.Input;

    #endregion

    public class ElementsPlayerViewModel : BaseViewModel
    {
        /// <summary>
        /// Started on the first tick while TimerRunning is set; PauseTimer stops and resets it.
        /// </summary>
        public CustomStopwatch _sliderTimer;
        /// <summary>
        /// Drives the tick loop: the device timer repeats only while this runs. Its elapsed time
        /// feeds MaxTime and, in live mode, TimerValue.
        /// </summary>
        public CustomStopwatch _timer;
        /// <summary>
        /// Started once a tick publishes a player position; PauseTimer stops and resets it.
        /// </summary>
        public CustomStopwatch _timerAux;

        private readonly IDeviceMargins _deviceMargins;

        
        private Slide _currentSlide;
        private SlideMedia _currentMedia;
        private bool _fullScreenDisabled = true;
        private string _videoSource;
        private bool _isPlayingVideo;
        private bool _swapMediaVisible;
        /// <summary>
        /// Index into CurrentSlide.ListMedia that InitVideo uses. It starts at 0 and is advanced
        /// and wrapped by SetNextMediaFile.
        /// </summary>
        private int currentMediaIndex;
        private TimeShift _timeShiftMode;
        /// <summary>
        /// Starts with four fields; each tick replaces it with HH:MM:SS text.
        /// </summary>
        private string _timerValue = "00:00:00:00";
        private string _sliderPosition = "00:00:00:00";
        private TimeSpan _mediaPostionStart;
        /// <summary>
        /// Held as object so it can be null when the slide has no end time.
        /// </summary>
        private object _mediaPostionEnd;
        private TimeSpan _timeSpanVideoDuration;
        /// <summary>
        /// 1 stands for an unknown duration: ActualizarTiempos treats any value up to 1 as not yet
        /// known and never pauses on it.
        /// </summary>
        private double _videoDuration = 1;
        private bool _timerRunning;
        private bool _timerRunningAux;
        private double _minTime;
        private double _maxTime = 1;
        private bool _isLive;
        private TimeSpan _videoPosition;
        private TimeSpan _mediaElementPosition;
        private bool _volumeOn;
        private string _videoSpeed = "1x";
        private bool _zoomControlsIn;
        private bool _screenControlsIn;
        private bool _zoomInEnabled;
        private bool _zoomUpEnabled;
        private bool _zoomOutEnabled;
        private bool _zoomLeftEnabled;
        private bool _zoomDownEnabled;
        private bool _zoomRightEnabled;
        private bool _showSpeed;
        private VideoView _mediaManagerVideoView;
        private ObservableCollection<Seccion> _seccionesFirstRow;

        public ElementsPlayerViewModel(
            INavigationService navigationService,
            ITranslationService translationService,
            NordeZa.Services.Comunication.iComunicationService comunicationService
            ) : base(navigationService, translationService, comunicationService)
        {
            // Resolved from the Xamarin.Forms DependencyService rather than passed in through the
            // constructor parameters.
            _deviceMargins = DependencyService.Get<IDeviceMargins>();

            _timer = new CustomStopwatch();
            // Each stopwatch starts from zero; StartTimer and ActualizarTiempos start them later.
            _timer.Reset();

            _timerAux = new CustomStopwatch();
            _timerAux.Reset();

            _sliderTimer = new CustomStopwatch();
            _sliderTimer.Reset();
        }

        

        #region ICommand


        /// <summary>
        /// Each read of a command property builds a new Command instance.
        /// </summary>
        public ICommand NavigateToColeccionesCommand => new Command(async () => await NavigateToColecciones());
        

        /// <summary>
        /// One command both starts and pauses the timing loop; see StartTimers.
        /// </summary>
        public ICommand StartTimersCommand => new Command(async () => await StartTimers());

        public ICommand PauseTimerCommand => new Command(PauseTimer);

        public ICommand StepForwardCommand => new Command(async () => await StepForward());

        public ICommand StepBackwardCommand => new Command(async () => await StepBackward());

        public ICommand IncreaseVideoSpeedCommand => new Command(() => IncreaseVideoSpeed());

        public ICommand ReduceVideoSpeedCommand => new Command(ReduceVideoSpeed);

        


        /// <summary>
        /// Accepts any Enum, but TimeShiftVideo casts it to TimeShift at the end.
        /// </summary>
        public ICommand TimeShiftCommand => new Command<Enum> (async (timeShift) => await TimeShiftVideo(timeShift));

        #endregion
        
        public IMediaManager MediaManager => CrossMediaManager.Current;
        #region SecureProperty


        public Slide CurrentSlide
        {
            get => _currentSlide;
            set
            {
                // Equals skips the notifications when the same slide, or one equal to it, is set
                // again.
                if (Equals(_currentSlide, value))
                {
                    return;
                }               
                _currentSlide = value;
                // These three properties are computed from the slide in their getters, so they are
                // announced again here whenever the slide changes.
                RaisePropertyChanged(() => SwapMediaVisible);
                RaisePropertyChanged(() => MediaPostionStart);
                RaisePropertyChanged(() => MediaPostionEnd);
                RaisePropertyChanged(() => CurrentSlide);
                RaiseOnPropertyChanged(nameof(CurrentSlide));
            }
        }

        public SlideMedia CurrentMedia
        {
            get => _currentMedia;
            set
            {
                if (Equals(_currentMedia, value))
                {
                    return;
                }
                _currentMedia = value;
                RaisePropertyChanged(() => CurrentMedia);
                RaiseOnPropertyChanged(nameof(CurrentMedia));
            }
        }        

        public string VideoSource
        {
            get => _videoSource;
            // Only code in this assembly can set the source; InitVideo does so once it finds a
            // non-empty path.
            internal set
            {
                // Ordinal comparison, so only a real change in the text notifies the bound player
                // view.
                if (string.Equals(_videoSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                _videoSource = value;
                RaisePropertyChanged(() => VideoSource);
            }
        }

        public bool IsPlayingVideo
        {
            get => _isPlayingVideo;
            set
            {
                if (_isPlayingVideo == value)
                {
                    return;
                }

                _isPlayingVideo = value;
                RaisePropertyChanged(() => IsPlayingVideo);
                RaiseOnPropertyChanged(nameof(IsPlayingVideo));
            }
        }

        
        public bool FullScreenDisabled
        {
            get => _fullScreenDisabled;
            set
            {
                if (_fullScreenDisabled == value)
                {
                    return;
                }

                _fullScreenDisabled = value;
                RaisePropertyChanged(() => FullScreenDisabled);
                RaiseOnPropertyChanged(nameof(FullScreenDisabled));
            }
        }

        public bool SwapMediaVisible
        {
            get
            {
                bool visible = false;
                // A null slide, a null list or an empty list all give false.
                if (CurrentSlide != null && CurrentSlide.ListMedia != null && CurrentSlide.ListMedia.Any())
                {
                    // True only when there is more than one media item to swap between; a single
                    // item gives false.
                    visible = CurrentSlide.ListMedia.Count > 1;
                }

                return visible;
            }
        }

        public TimeShift TimeShiftMode
        {
            get => _timeShiftMode;
            set
            {
                if (_timeShiftMode == value)
                {
                    return;
                }

                _timeShiftMode = value;
                RaisePropertyChanged(() => TimeShiftMode);
                RaiseOnPropertyChanged(nameof(TimeShiftMode));
            }
        }

        public TimeSpan MediaPostionStart
        {
            get
            {
                // The getter recomputes this from CurrentSlide on every read, so a value stored by
                // the setter lasts only until the next read. Example: TimeIn 12 gives 00:00:12,
                // and TimeIn 0 or below gives zero.
                _mediaPostionStart = TimeSpan.FromSeconds(0);
                if (CurrentSlide != null && CurrentSlide.TimeIn > 0)
                {
                    _mediaPostionStart = TimeSpan.FromSeconds(CurrentSlide.TimeIn);
                }

                return _mediaPostionStart;
            }
            set
            {
                if (TimeSpan.Equals(_mediaPostionStart, value))
                {
                    return;
                }

                _mediaPostionStart = value;
                RaisePropertyChanged(() => MediaPostionStart);
            }
        }

        public object MediaPostionEnd
        {
            get
            {
                // Null means there is no end point. TimeOut 30 gives a TimeSpan of 30 s, and
                // TimeOut 0 or below gives null. As with MediaPostionStart, the next read
                // overwrites whatever the setter stored.
                _mediaPostionEnd = null;
                if (CurrentSlide != null && CurrentSlide.TimeOut > 0)
                {
                    _mediaPostionEnd = TimeSpan.FromSeconds(CurrentSlide.TimeOut);
                }

                return _mediaPostionEnd;
            }
            set
            {
                if (Equals(_mediaPostionEnd, value))
                {
                    return;
                }

                _mediaPostionEnd = value;
                RaisePropertyChanged(() => MediaPostionEnd);
            }
        }

        

        public TimeSpan TimeSpanVideoDuration
        {
            get => _timeSpanVideoDuration;
            set
            {
                if (TimeSpan.Equals(_timeSpanVideoDuration, value))
                {
                    return;
                }

                _timeSpanVideoDuration = value;
                RaisePropertyChanged(() => TimeSpanVideoDuration);
                RaiseOnPropertyChanged(nameof(TimeSpanVideoDuration));
                // Copies the new duration into VideoDuration in milliseconds, using 1 for zero or
                // negative lengths. Example: 2 min gives 120000, and TimeSpan.Zero gives 1.
                var videoLength = TimeSpanVideoDuration.TotalMilliseconds;

                VideoDuration = videoLength <= 0 ? 1 : videoLength;
            }
        }
        #endregion

      

        #region MethodsOverride

        

        public override async Task OnNavigatedAsync(object parameter)
        {
            try
            {
                // Sections are loaded before the slide, so the back entry exists even when no
                // slide was passed.
                await base.OnNavigatedAsync(parameter);
                LoadSecciones();
                if (parameter != null)
                {
                    // The as cast yields null for any other parameter type, and then InitVideo is
                    // skipped.
                    CurrentSlide = parameter as Slide;
                    if (CurrentSlide != null)
                    {
                        await InitVideo();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported and swallowed, so navigation completes even when loading
                // fails.
                e.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.OnNavigatedAsync");
            }
        }

        public override async Task OnDissapering(object parameter)
        {
            await base.OnDissapering(parameter);
           
            // Stopping _timer ends the device timer loop at its next tick, because that loop
            // repeats only while _timer runs.
            _timer.Stop();
            _timerAux.Stop();
        }
        #endregion

        #region Methods
        public async Task InitVideo()
        {
            try
            {
                
                // Restores the shared volume setting; the VolumeOn setter writes it back to
                // App.PlayerVolumeOn.
                VolumeOn = App.PlayerVolumeOn;
                if (CurrentSlide.ListMedia != null && CurrentSlide.ListMedia.Any())
                {
                    // currentMediaIndex must stay below the list count; SetNextMediaFile keeps it
                    // in range.
                    CurrentMedia = CurrentSlide.ListMedia[currentMediaIndex];
                    // Because of the single &, IsOnline is called even for downloaded media. Media
                    // that is not downloaded while the device is offline throws an exception whose
                    // message is built from T entries, and the catch below reports it.
                    if(!CurrentMedia.IsDownloaded & !ComunicationService.IsOnline(false))
                    {
                        throw new Exception(T["AllAppOffline"] + " " + T["AllAppY"] + " " + T["ElementosModoOffline"].ToLower());
                    }
                    // Downloaded media plays from its local copy, and anything else plays from its
                    // URL.
                    var path = CurrentMedia.IsDownloaded? CurrentMedia.SrcLocal: CurrentMedia.SrcUrl;
                    if (!string.IsNullOrEmpty(path))
                    {               
                        VideoSource = path;
                    }
                    else
                    {
                        // VideoSource keeps its previous value in this case.
                        await ShowDialog("Video Player", $"Media path incorrect ({path})", T["AllAppAceptar"]);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including the offline case above, sends the user back to the
                // collections page.
                e.ErrMsgNotify("NordeZa.ElementsPlayerViewModel.InitVideo");
                await NavigateToColecciones();
            }
        }

        private async Task NavigateToColecciones()
        {            
            // Passes the current slide along as the navigation parameter.
            await NavigationService.NavigateToAsync<HomeColeccionesViewModel>(CurrentSlide);
        }       
        
        
        private async Task StartTimers()
        {
            // A second tap while the loop is running calls PauseTimer instead.
            if (!TimerRunning)
            {
                TimerRunning = true;
                TimerRunningAux = true;
                await StartTimer();
            }
            else
            {
                PauseTimer();
            }
        }
        private async Task StartTimer()
        {
            TimerRunningAux = true;   
            
            // _timer must be running before the device timer is created, because the first tick
            // returns _timer.IsRunning to decide whether to repeat.
            _timer.Start();            

            // The interval asks for 1 ms, so in practice it fires as often as the platform allows.
            // The loop repeats while _timer is running; PauseTimer and OnDissapering stop _timer,
            // and the next StartTimer starts a new loop. Each tick queues ActualizarTiempos on the
            // main thread because it sets bound properties.
            Device.StartTimer(TimeSpan.FromMilliseconds(1), () =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                   await ActualizarTiempos();
                });               

                // True = Repeat again, False = Stop the timer
                return _timer.IsRunning;
            });
        }

        /// <summary>
        /// Refreshes the time label from the player position, or from the stopwatch when IsLive is
        /// set. In normal mode it pauses once the position reaches VideoDuration.
        /// </summary>
        private async Task ActualizarTiempos()
        {
            // The label follows the player position; the stopwatch drives only MaxTime and the
            // live clock.
            var position = MediaManager.Position;
            var positionMs = position.TotalMilliseconds;

            // Hours is the hour component only, so days are dropped. Each part is zero-padded to
            // two digits, so 1:02:03.5 gives "01:02:03".
            var formattedTime = position.Hours.ToString("D2") + ":" + position.Minutes.ToString("D2") + ":" + position.Seconds.ToString("D2");

            // MaxTime follows the stopwatch on every tick, whether or not TimerRunning is set.
            MaxTime = _timer.Elapsed.TotalMilliseconds;

            if (IsLive)
            {
                // Live mode shows the elapsed stopwatch time instead of the player position.
                TimerValue = $"{_timer.Elapsed.Hours:00}:{_timer.Elapsed.Minutes:00}:{_timer.Elapsed.Seconds:00}";
            }
            else
            { 
                // After PauseTimer clears TimerRunning, any ticks still queued leave the label
                // alone.
                if (TimerRunning )
                {
                    if (!_sliderTimer.IsRunning)
                    {
                        _sliderTimer.Start();
                    }

                    // The pause branch runs once the position reaches VideoDuration; while the
                    // duration is not known yet (1) it does not.
                    if (VideoDuration <= 1 || positionMs < VideoDuration)
                    {
                        TimerValue = formattedTime;
                        if (!_timerAux.IsRunning)
                        {
                            _timerAux.Start();
                        }
                    }
                    else
                    {
                       // Example: with VideoDuration 120000, a position of 120000 ms or more leads
                       // here and stops the loop.
                       PauseTimer();
                    }
                }
            }
        }


        /// <summary>
        /// Clears the running flags and IsLive, then stops and resets _timerAux and _sliderTimer on
        /// the main thread, and stops _timer, so the tick loop ends.
        /// </summary>
        private void PauseTimer()
        {
            // All of this is queued on the main thread, so the device timer can still repeat once
            // more before the loop sees that _timer has stopped.
            Device.BeginInvokeOnMainThread(() =>
            {
                TimerRunning = false;
                TimerRunningAux = false;
                IsLive = false;
                _timerAux.Stop();
                _timerAux.Reset();

                _sliderTimer.Stop();
                _sliderTimer.Reset();
                // Unlike the other two stopwatches, _timer is stopped here without a Reset call.
                _timer.Stop();
            });
        }

        private async Task IncreaseVideoSpeed()
        {            
            // Speed changes apply only while media is playing or paused; in any other state the
            // command does nothing.
            if (MediaManager.State == MediaPlayerState.Playing || MediaManager.State == MediaPlayerState.Paused)
            {
                var videoSpeed  = MediaManager.Speed;

                // Raises the speed in 0.25 steps up to 2.0: 1.75 becomes 2.0 with the label "2x",
                // and at 2.0 nothing changes. The label comes from float ToString, which uses the
                // current culture.
                if (videoSpeed >= 0.25 & videoSpeed <= 1.75)
                {
                    MediaManager.Speed = MediaManager.Speed +(float) 0.25;
                    VideoSpeed = MediaManager.Speed + "x";
                }
            }
        }

        private void ReduceVideoSpeed()
        {
            if (MediaManager.State == MediaPlayerState.Playing || MediaManager.State == MediaPlayerState.Paused)
            {
                var videoSpeed = MediaManager.Speed;

                // Lowers the speed in 0.25 steps down to 0.25: 0.5 becomes 0.25, and at 0.25
                // nothing changes.
                if (videoSpeed >= 0.5 & videoSpeed <= 2)
                {
                    MediaManager.Speed = MediaManager.Speed -(float) 0.25;
                    VideoSpeed = MediaManager.Speed + "x";
                }
            }
        }
        
        
        

        private async Task StepForward()
        {
            // Both step commands move the position by three seconds.
            await TimeShiftVideo(TimeShift.TresAdelante);
           
        }

        private async Task StepBackward()
        {
            await TimeShiftVideo(TimeShift.TresAtras);            

        }

        private async Task TimeShiftVideo(Enum timeShift)
        {
            // Matches on the enum member name. A name not listed below seeks nothing, but
            // TimeShiftMode is still set.
            switch (timeShift.ToString())
            {

                case "FrameAdelante":
                    TimeShiftVideoKeys(0.301, true);
                    break;
                case "FrameAtras":
                    TimeShiftVideoKeys(0.301, false);
                    break;
                case "SegundoAdelante":
                    TimeShiftVideoKeys(1, true);
                    break;

                case "SegundoAtras":
                    TimeShiftVideoKeys(1, false);
                    break;

                case "TresAdelante":
                    TimeShiftVideoKeys(3, true);
                    break;

                case "TresAtras":
                    TimeShiftVideoKeys(3, false);

                    break;

                case "DiezAdelante":
                    TimeShiftVideoKeys(10, true);

                    break;

                case "DiezAtras":
                    TimeShiftVideoKeys(10, false);

                    break;

            }

            // This cast needs a TimeShift value; any other enum type throws InvalidCastException
            // here, after the seek has already started.
            TimeShiftMode = (TimeShift)timeShift;
        }
        /// <summary>
        /// Declared async void, so TimeShiftVideo returns before the seek finishes and cannot await
        /// or catch its errors.
        /// </summary>
        public  async void TimeShiftVideoKeys(double tiempo = 0, bool haciaDelante = true)
        {
            var time = TimeSpan.FromSeconds(tiempo);
            
            if (haciaDelante)
            {
                // Forward seeks have no upper limit here; the player receives whatever position
                // results.
                await MediaManager.SeekTo(MediaManager.Position + time);
            }
            else if (!haciaDelante && MediaManager.Position >= time)
            {
                // Backward seeks happen only when the position is at least the step. At 2 s, a 3 s
                // step back does nothing rather than seeking to zero.
                await MediaManager.SeekTo(MediaManager.Position - time);
            }
        }

        

        /// <summary>
        /// Only advances the index, wrapping to 0 after the last item; the new media loads only
        /// when InitVideo runs again. Example: with 3 items, index 2 becomes 0.
        /// </summary>
        public void SetNextMediaFile()
        {
            try
            {
                if (CurrentSlide != null && CurrentSlide.ListMedia != null && CurrentSlide.ListMedia.Any())
                {
                    currentMediaIndex++;
                    if (currentMediaIndex >= CurrentSlide.ListMedia.Count)
                    {
                        currentMediaIndex = 0;
                    }
                }
            }
            catch (Exception e)
            {
                e.ErrMsgNotify(AuxTools.WhoAmI(nameof(SetNextMediaFile)), false);
            }
        }

        #endregion


        #region SecureProperty
        /// <summary>
        /// True while the play loop is active. StartTimers reads it to choose between starting and
        /// pausing, and ActualizarTiempos reads it on each tick.
        /// </summary>
        public bool TimerRunning
        {
            get => _timerRunning;
            set
            {
                if (_timerRunning == value)
                {
                    return;
                }

                _timerRunning = value;
                RaisePropertyChanged(() => TimerRunning);
                RaiseOnPropertyChanged(nameof(TimerRunning));
            }
        }

        /// <summary>
        /// Set and cleared together with TimerRunning by StartTimers and PauseTimer.
        /// </summary>
        public bool TimerRunningAux
        {
            get => _timerRunningAux;
            set
            {
                if (_timerRunningAux == value)
                {
                    return;
                }

                _timerRunningAux = value;
                RaisePropertyChanged(() => TimerRunningAux);
                RaiseOnPropertyChanged(nameof(TimerRunningAux));
            }
        }

       
        /// <summary>
        /// Written on every tick. The ordinal check stops identical text from raising notifications
        /// many times a second.
        /// </summary>
        public string TimerValue
        {
            get => _timerValue;
            set
            {
                if (string.Equals(_timerValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                _timerValue = value;
                RaisePropertyChanged(() => TimerValue);
                RaiseOnPropertyChanged(nameof(TimerValue));
            }
        }

        public string SliderPosition
        {
            get => _sliderPosition;
            set
            {
                if (string.Equals(_sliderPosition, value, StringComparison.Ordinal))
                {
                    return;
                }

                _sliderPosition = value;
                RaisePropertyChanged(() => SliderPosition);
                RaiseOnPropertyChanged(nameof(SliderPosition));
            }
        }

        /// <summary>
        /// Duration in milliseconds, written through TimeSpanVideoDuration. An exact double
        /// comparison decides whether to notify.
        /// </summary>
        public double VideoDuration
        {
            get => _videoDuration;
            set
            {
                if (_videoDuration == value)
                {
                    return;
                }

                _videoDuration = value;
                RaisePropertyChanged(() => VideoDuration);
                RaiseOnPropertyChanged(nameof(VideoDuration));
            }
        }

        public double MinTime
        {
            get => _minTime;
            set
            {
                if (_minTime == value)
                {
                    return;
                }

                _minTime = value;
                RaisePropertyChanged(() => MinTime);
                RaiseOnPropertyChanged(nameof(MinTime));
            }
        }

        /// <summary>
        /// Set to _timer's elapsed milliseconds on every tick; it starts at 1.
        /// </summary>
        public double MaxTime
        {
            get => _maxTime;
            set
            {
                if (_maxTime == value)
                {
                    return;
                }

                _maxTime = value;
                RaisePropertyChanged(() => MaxTime);
                RaiseOnPropertyChanged(nameof(MaxTime));
            }
        }

        /// <summary>
        /// Switches ActualizarTiempos to the stopwatch clock; PauseTimer clears it.
        /// </summary>
        public bool IsLive
        {
            get => _isLive;
            set
            {
                if (_isLive == value)
                {
                    return;
                }

                _isLive = value;
                RaisePropertyChanged(() => IsLive);
                RaiseOnPropertyChanged(nameof(IsLive));
            }
        }

        public TimeSpan VideoPosition
        {
            get => _videoPosition;
            set
            {
                if (TimeSpan.Equals(_videoPosition, value))
                {
                    return;
                }

                _videoPosition = value;
                RaisePropertyChanged(() => VideoPosition);
                RaiseOnPropertyChanged(nameof(VideoPosition));
            }
        }

        public TimeSpan MediaElementPosition
        {
            get => _mediaElementPosition;
            set
            {
                if (TimeSpan.Equals(_mediaElementPosition, value))
                {
                    return;
                }

                _mediaElementPosition = value;
                RaisePropertyChanged(() => MediaElementPosition);
                RaiseOnPropertyChanged(nameof(MediaElementPosition));
            }
        }

        /// <summary>
        /// Also stores the value in App.PlayerVolumeOn, so the setting carries over to the next
        /// InitVideo. Unlike most setters here, it calls only RaisePropertyChanged.
        /// </summary>
        public bool VolumeOn
        {
            get => _volumeOn;
            set
            {
                if (_volumeOn == value)
                {
                    return;
                }

                _volumeOn = value;
                RaisePropertyChanged(() => VolumeOn);
                App.PlayerVolumeOn = value;
            }
        }

        /// <summary>
        /// Label such as "1.25x", set only by the speed commands.
        /// </summary>
        public string VideoSpeed
        {
            get => _videoSpeed;
            set
            {
                if (string.Equals(_videoSpeed, value, StringComparison.Ordinal))
                {
                    return;
                }

                _videoSpeed = value;
                RaisePropertyChanged(() => VideoSpeed);
                RaiseOnPropertyChanged(nameof(VideoSpeed));
            }
        }
        
        /// <summary>
        /// This and the zoom flags below are plain bindable values with the same change check.
        /// </summary>
        public bool ZoomControlsIn
        {
            get => _zoomControlsIn;
            set
            {
                if (_zoomControlsIn == value)
                {
                    return;
                }

                _zoomControlsIn = value;
                RaisePropertyChanged(() => ZoomControlsIn);
                RaiseOnPropertyChanged(nameof(ZoomControlsIn));
            }
        }

        public bool ScreenControlsIn
        {
            get => _screenControlsIn;
            set
            {
                if (_screenControlsIn == value)
                {
                    return;
                }

                _screenControlsIn = value;
                RaisePropertyChanged(() => ScreenControlsIn);
                RaiseOnPropertyChanged(nameof(ScreenControlsIn));
            }
        }

        public bool ZoomInEnabled
        {
            get => _zoomInEnabled;
            set
            {
                if (_zoomInEnabled == value)
                {
                    return;
                }

                _zoomInEnabled = value;
                RaisePropertyChanged(() => ZoomInEnabled);
                RaiseOnPropertyChanged(nameof(ZoomInEnabled));
            }
        }

        public bool ZoomUpEnabled
        {
            get => _zoomUpEnabled;
            set
            {
                if (_zoomUpEnabled == value)
                {
                    return;
                }

                _zoomUpEnabled = value;
                RaisePropertyChanged(() => ZoomUpEnabled);
                RaiseOnPropertyChanged(nameof(ZoomUpEnabled));
            }
        }

        public bool ZoomOutEnabled
        {
            get => _zoomOutEnabled;
            set
            {
                if (_zoomOutEnabled == value)
                {
                    return;
                }

                _zoomOutEnabled = value;
                RaisePropertyChanged(() => ZoomOutEnabled);
                RaiseOnPropertyChanged(nameof(ZoomOutEnabled));
            }
        }

        public bool ZoomLeftEnabled
        {
            get => _zoomLeftEnabled;
            set
            {
                if (_zoomLeftEnabled == value)
                {
                    return;
                }

                _zoomLeftEnabled = value;
                RaisePropertyChanged(() => ZoomLeftEnabled);
                RaiseOnPropertyChanged(nameof(ZoomLeftEnabled));
            }
        }

        public bool ZoomDownEnabled
        {
            get => _zoomDownEnabled;
            set
            {
                if (_zoomDownEnabled == value)
                {
                    return;
                }

                _zoomDownEnabled = value;
                RaisePropertyChanged(() => ZoomDownEnabled);
                RaiseOnPropertyChanged(nameof(ZoomDownEnabled));
            }
        }

        public bool ZoomRightEnabled
        {
            get => _zoomRightEnabled;
            set
            {
                if (_zoomRightEnabled == value)
                {
                    return;
                }

                _zoomRightEnabled = value;
                RaisePropertyChanged(() => ZoomRightEnabled);
                RaiseOnPropertyChanged(nameof(ZoomRightEnabled));
            }
        }

        public bool ShowSpeed
        {
            get => _showSpeed;
            set
            {
                if (_showSpeed == value)
                {
                    return;
                }

                _showSpeed = value;
                RaisePropertyChanged(() => ShowSpeed);
                RaiseOnPropertyChanged(nameof(ShowSpeed));
            }
        }
        #endregion

        #region Secciones y tipos
        public VideoView MediaManagerVideoView
        {
            get => _mediaManagerVideoView;
            set
            {
                if (Equals(_mediaManagerVideoView, value))
                {
                    return;
                }

                _mediaManagerVideoView = value;
                RaisePropertyChanged(() => MediaManagerVideoView);
                RaiseOnPropertyChanged(nameof(MediaManagerVideoView));
            }
        }
        /// <summary>
        /// A new command is built on each read; it passes the tapped Seccion to SelectSection.
        /// </summary>
        public ICommand SelectSectionCommand => new Command<Seccion>(async (Seccion seccion) => await SelectSection(seccion));
        /// <summary>
        /// Values start at 1, so Volver is 4; LoadSecciones and SelectSection compare idSeccion
        /// against it.
        /// </summary>
        private enum seccionesId { Coleccion = 1, Descargas, Configuracion, Volver }
        public ObservableCollection<Seccion> SeccionesFirstRow
        {
            get => _seccionesFirstRow;
            set
            {
                if (Equals(_seccionesFirstRow, value))
                {
                    return;
                }

                _seccionesFirstRow = value;
                RaisePropertyChanged(() => SeccionesFirstRow);
                RaiseOnPropertyChanged(nameof(SeccionesFirstRow));
            }
        }

        /// <summary>
        /// Builds a first row that holds only the back entry, with its label looked up through T.
        /// </summary>
        void LoadSecciones()
        {
            SeccionesFirstRow = new ObservableCollection<Seccion>(
                    new List<Seccion>
                    {
                        new Seccion { idSeccion = (int)seccionesId.Volver, Name = T["HomePageUsuario"], Image = "ico_volverAtras_activo.svg" }
                    }
                );
        }
        /// <summary>
        /// Only the back entry does anything; every other idSeccion is ignored. A null seccion
        /// throws before the comparison.
        /// </summary>
        async Task SelectSection(Seccion seccion)
        {
            if (seccion.idSeccion == (int)seccionesId.Volver)
            {
                await NavigateToColecciones();

            }
        }
        #endregion
    }
}
