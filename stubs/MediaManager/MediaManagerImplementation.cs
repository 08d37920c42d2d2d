// Stands in for the MediaManager plug-in's device player: a playing clock, with no picture or sound.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using MediaManager.Player;

namespace MediaManager
{
    class MediaManagerImplementation : IMediaManager, IMediaPlayer, IVolumeManager
    {
        const int TickMilliseconds = 100;
        static readonly TimeSpan UnknownDuration = TimeSpan.FromMinutes(1);
        static readonly HttpClient http = new HttpClient();

        readonly object gate = new object();
        readonly Stopwatch clock = new Stopwatch();
        Timer timer;
        bool hasPlatform;
        IMediaItem item;
        bool loaded;
        int loadId;
        TimeSpan basePosition;
        TimeSpan? stopAt;
        TimeSpan duration;
        float speed = 1;
        MediaPlayerState state = MediaPlayerState.Stopped;

        public event EventHandler<PositionChangedEventArgs> PositionChanged;
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler<MediaItemEventArgs> MediaItemChanged;
        public event EventHandler<MediaItemEventArgs> MediaItemFinished;

        public IMediaPlayer MediaPlayer => this;

        public IVolumeManager Volume => this;

        /// <summary>
        /// The volume is just a stored number here; the plug-in's volume manager changes the
        /// device's media volume.
        /// </summary>
        public int CurrentVolume { get; set; }

        public MediaPlayerState State
        {
            get { lock (gate) return state; }
        }

        public TimeSpan Duration
        {
            get { lock (gate) return duration; }
        }

        public TimeSpan Position
        {
            get { lock (gate) return PositionNow(); }
        }

        public float Speed
        {
            get { lock (gate) return speed; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                lock (gate)
                {
                    basePosition = PositionNow();
                    if (clock.IsRunning)
                    {
                        clock.Restart();
                    }
                    speed = value;
                }
            }
        }

        public void Init()
        {
            lock (gate)
            {
                if (timer == null)
                {
                    timer = new Timer(_ => Tick(), null, Timeout.Infinite, Timeout.Infinite);
                }
            }
        }

        public Task Play(IMediaItem mediaItem, TimeSpan startAt, TimeSpan? stopAt = null)
        {
            Init();
            int id;
            lock (gate)
            {
                StopClock();
                id = ++loadId;
                item = mediaItem;
                loaded = false;
                duration = TimeSpan.Zero;
                basePosition = startAt;
                this.stopAt = stopAt;
                // Here the state moves from Loading straight to Playing or Failed; the plug-in can
                // also report Buffering while the device player fills its buffer.
                state = MediaPlayerState.Loading;
            }
            Raise(MediaItemChanged, new MediaItemEventArgs(mediaItem));
            Raise(StateChanged, new StateChangedEventArgs(MediaPlayerState.Loading));
            // like a phone's player, it returns while the media is still loading, which takes a moment
            Task.Delay(TickMilliseconds).ContinueWith(_ => Load(id, mediaItem, stopAt));
            return Task.CompletedTask;
        }

        public Task Play()
        {
            IMediaItem reload = null;
            TimeSpan from = TimeSpan.Zero;
            TimeSpan? to = null;
            lock (gate)
            {
                if (item == null || state == MediaPlayerState.Playing || state == MediaPlayerState.Loading)
                {
                    return Task.CompletedTask;
                }
                if (loaded)
                {
                    state = MediaPlayerState.Playing;
                    StartClock();
                }
                else
                {
                    reload = item;
                    from = basePosition;
                    to = stopAt;
                }
            }
            if (reload != null)
            {
                return Play(reload, from, to);
            }
            Raise(StateChanged, new StateChangedEventArgs(MediaPlayerState.Playing));
            return Task.CompletedTask;
        }

        public Task Pause()
        {
            lock (gate)
            {
                if (state != MediaPlayerState.Playing)
                {
                    return Task.CompletedTask;
                }
                StopClock();
                state = MediaPlayerState.Paused;
            }
            Raise(StateChanged, new StateChangedEventArgs(MediaPlayerState.Paused));
            return Task.CompletedTask;
        }

        public Task Stop()
        {
            bool changed;
            lock (gate)
            {
                loadId++;
                StopClock();
                basePosition = TimeSpan.Zero;
                changed = state != MediaPlayerState.Stopped;
                state = MediaPlayerState.Stopped;
            }
            if (changed)
            {
                Raise(StateChanged, new StateChangedEventArgs(MediaPlayerState.Stopped));
            }
            return Task.CompletedTask;
        }

        public Task SeekTo(TimeSpan position)
        {
            lock (gate)
            {
                if (position < TimeSpan.Zero)
                {
                    position = TimeSpan.Zero;
                }
                if (loaded && position > duration)
                {
                    position = duration;
                }
                basePosition = position;
                if (clock.IsRunning)
                {
                    clock.Restart();
                }
            }
            Raise(PositionChanged, new PositionChangedEventArgs(position));
            return Task.CompletedTask;
        }

        public Task SeekToStart()
        {
            return SeekTo(TimeSpan.Zero);
        }

        TimeSpan End => stopAt.HasValue && stopAt.Value < duration ? stopAt.Value : duration;

        TimeSpan PositionNow()
        {
            var position = basePosition + TimeSpan.FromTicks((long)(clock.Elapsed.Ticks * (double)speed));
            return loaded && position > End ? End : position;
        }

        void StartClock()
        {
            clock.Restart();
            timer.Change(TickMilliseconds, TickMilliseconds);
        }

        void StopClock()
        {
            basePosition = PositionNow();
            clock.Reset();
            timer?.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// The length comes only from an MP4 or MOV movie header read from the media itself,
        /// whereas the plug-in takes it from the device player.
        /// </summary>
        void Load(int id, IMediaItem mediaItem, TimeSpan? stopAt)
        {
            bool reached = true;
            TimeSpan? probed = null;
            try
            {
                probed = ReadDuration(mediaItem.MediaUri);
            }
            catch (Exception)
            {
                reached = false;
            }
            MediaPlayerState now;
            lock (gate)
            {
                if (id != loadId)
                {
                    return;
                }
                if (reached)
                {
                    // media whose length cannot be read plays for a fixed time (or up to its stop)
                    duration = probed ?? (stopAt > UnknownDuration ? stopAt.Value : UnknownDuration);
                    loaded = true;
                    state = MediaPlayerState.Playing;
                    StartClock();
                }
                else
                {
                    state = MediaPlayerState.Failed;
                }
                now = state;
            }
            Raise(StateChanged, new StateChangedEventArgs(now));
        }

        void Tick()
        {
            TimeSpan position;
            IMediaItem finished = null;
            lock (gate)
            {
                if (state != MediaPlayerState.Playing)
                {
                    return;
                }
                position = PositionNow();
                if (position >= End)
                {
                    StopClock();
                    state = MediaPlayerState.Stopped;
                    finished = item;
                }
            }
            Raise(PositionChanged, new PositionChangedEventArgs(position));
            if (finished != null)
            {
                Raise(StateChanged, new StateChangedEventArgs(MediaPlayerState.Stopped));
                Raise(MediaItemFinished, new MediaItemEventArgs(finished));
            }
        }

        void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler == null)
            {
                return;
            }
            // a phone's player reports on the UI thread; without a Xamarin.Forms platform, on the clock's thread
            if (!hasPlatform)
            {
                try
                {
                    hasPlatform = Xamarin.Forms.Device.PlatformServices != null;
                }
                catch (InvalidOperationException)
                {
                }
            }
            if (hasPlatform)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => handler(this, args));
            }
            else
            {
                handler(this, args);
            }
        }

        // Throws when the media cannot be reached; null when it holds no MP4/MOV movie header.
        static TimeSpan? ReadDuration(string mediaUri)
        {
            var uri = new Uri(mediaUri);
            using (var stream = uri.IsFile ? File.OpenRead(uri.LocalPath) : http.GetStreamAsync(uri).GetAwaiter().GetResult())
            {
                return ReadMovieHeader(stream);
            }
        }

        static TimeSpan? ReadMovieHeader(Stream stream)
        {
            try
            {
                while (true)
                {
                    long size = (long)ReadNumber(stream, 4);
                    string type = Encoding.ASCII.GetString(ReadBytes(stream, 4));
                    long header = 8;
                    if (size == 1)
                    {
                        size = (long)ReadNumber(stream, 8);
                        header = 16;
                    }
                    if (type == "moov")
                    {
                        continue;
                    }
                    if (type == "mvhd")
                    {
                        int version = ReadBytes(stream, 4)[0];
                        ReadBytes(stream, version == 1 ? 16 : 8);
                        double timescale = ReadNumber(stream, 4);
                        double length = ReadNumber(stream, version == 1 ? 8 : 4);
                        return timescale > 0 ? TimeSpan.FromSeconds(length / timescale) : (TimeSpan?)null;
                    }
                    if (size < header)
                    {
                        return null;
                    }
                    Skip(stream, size - header);
                }
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        static byte[] ReadBytes(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return buffer;
        }

        static ulong ReadNumber(Stream stream, int count)
        {
            ulong value = 0;
            foreach (var b in ReadBytes(stream, count))
            {
                value = value << 8 | b;
            }
            return value;
        }

        static void Skip(Stream stream, long count)
        {
            if (stream.CanSeek)
            {
                stream.Seek(count, SeekOrigin.Current);
                return;
            }
            var buffer = new byte[81920];
            while (count > 0)
            {
                int n = stream.Read(buffer, 0, (int)Math.Min(count, buffer.Length));
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
                count -= n;
            }
        }
    }
}
