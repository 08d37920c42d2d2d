// Stands in for the MediaManager plug-in's Xamarin.Forms VideoView, the view of the device player.
using System;
using MediaManager.Playback;
using MediaManager.Video;
using Xamarin.Forms;

namespace MediaManager.Forms
{
    public class VideoView : View
    {
        public static readonly BindableProperty DurationProperty =
            BindableProperty.Create(nameof(Duration), typeof(TimeSpan), typeof(VideoView), TimeSpan.Zero);

        bool disposed;

        public VideoView()
        {
            CrossMediaManager.Current.StateChanged += OnStateChanged;
        }

        public TimeSpan Duration
        {
            get => (TimeSpan)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }

        /// <summary>
        /// ShowControls, AutoPlay and VideoAspect are only stored here and never read, whereas the
        /// plug-in's view applies them to the native player.
        /// </summary>
        public bool ShowControls { get; set; }

        public bool AutoPlay { get; set; }

        public VideoAspectMode VideoAspect { get; set; }

        // Releases the player behind the view; safe to call again.
        public bool TryDispose()
        {
            try
            {
                if (!disposed)
                {
                    disposed = true;
                    CrossMediaManager.Current.StateChanged -= OnStateChanged;
                    CrossMediaManager.Current.Stop();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        void OnStateChanged(object sender, StateChangedEventArgs e)
        {
            Duration = CrossMediaManager.Current.Duration;
        }
    }
}
