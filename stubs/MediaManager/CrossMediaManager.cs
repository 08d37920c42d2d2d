// Stands in for the MediaManager plug-in's entry point (CrossMediaManager, IMediaManager).
using System;
using System.Threading.Tasks;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using MediaManager.Player;

namespace MediaManager
{
    public static class CrossMediaManager
    {
        /// <summary>
        /// Every caller gets this one clock-based player with no picture or sound, where the
        /// plug-in hands out the device's media player.
        /// </summary>
        static readonly Lazy<IMediaManager> current = new Lazy<IMediaManager>(() => new MediaManagerImplementation());

        public static IMediaManager Current => current.Value;
    }

    public interface IMediaManager
    {
        IMediaPlayer MediaPlayer { get; }
        IVolumeManager Volume { get; }
        MediaPlayerState State { get; }
        TimeSpan Position { get; }
        TimeSpan Duration { get; }
        float Speed { get; set; }

        event EventHandler<PositionChangedEventArgs> PositionChanged;
        event EventHandler<StateChangedEventArgs> StateChanged;
        event EventHandler<MediaItemEventArgs> MediaItemChanged;
        event EventHandler<MediaItemEventArgs> MediaItemFinished;

        void Init();
        Task Play(IMediaItem mediaItem, TimeSpan startAt, TimeSpan? stopAt = null);
        Task Play();
        Task Pause();
        Task Stop();
        Task SeekTo(TimeSpan position);
        Task SeekToStart();
    }

    public interface IVolumeManager
    {
        int CurrentVolume { get; set; }
    }
}
