// Stands in for the MediaManager plug-in's media item, event argument and player enum types.
using System;

namespace MediaManager.Library
{
    public interface IMediaItem
    {
        string MediaUri { get; }
    }

    public class MediaItem : IMediaItem
    {
        public MediaItem(string mediaUri)
        {
            MediaUri = mediaUri;
        }

        public string MediaUri { get; }
    }
}

namespace MediaManager.Media
{
    public class MediaItemEventArgs : EventArgs
    {
        public MediaItemEventArgs(Library.IMediaItem mediaItem)
        {
            MediaItem = mediaItem;
        }

        public Library.IMediaItem MediaItem { get; }
    }
}

namespace MediaManager.Playback
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(TimeSpan position)
        {
            Position = position;
        }

        public TimeSpan Position { get; }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(Player.MediaPlayerState state)
        {
            State = state;
        }

        public Player.MediaPlayerState State { get; }
    }
}

namespace MediaManager.Player
{
    public enum MediaPlayerState
    {
        Stopped,
        Loading,
        Buffering,
        Playing,
        Paused,
        Failed
    }

    /// <summary>
    /// Only Stop is declared here, while the plug-in's media player interface has many more
    /// playback members.
    /// </summary>
    public interface IMediaPlayer
    {
        System.Threading.Tasks.Task Stop();
    }
}

namespace MediaManager.Video
{
    public enum VideoAspectMode
    {
        AspectFit
    }
}
