// Stand-in for Xamarin.Forms.Platform.Android (no Android device here): Forms.Init installs this machine's platform services.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static global::Android.Content.Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(global::Android.Content.Context activity, Bundle bundle)
        {
            Context = activity;
            DeviceLoop.Attach();
            Device.PlatformServices = new PlatformServices();
            Device.Info = new ScreenInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            IsInitialized = true;
        }

        private class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != DeviceLoop.Thread;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action)
            {
                DeviceLoop.Post(action);
            }

            public Ticker CreateTicker()
            {
                return new LoopTicker();
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            public string GetHash(string input)
            {
                return GetMD5Hash(input);
            }

            public string GetMD5Hash(string input)
            {
                return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Title: return 24;
                    case NamedSize.Caption: return 12;
                    default: return 16;
                }
            }

            public Color GetNamedColor(string name)
            {
                return Color.Default;
            }

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                return new HttpClient().GetStreamAsync(uri, cancellationToken);
            }

            public IIsolatedStorageFile GetUserStoreForApplication()
            {
                return new Store();
            }

            public void OpenUriAction(Uri uri)
            {
                Platform.Android.Screen.Print("(opened " + uri + ")");
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                DeviceLoop.Post(() =>
                {
                    if (callback())
                        StartTimer(interval, callback);
                }, interval);
            }

            public void QuitApplication()
            {
                (Context as global::Android.App.Activity)?.FinishAndRemoveTask();
            }

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                return new SizeRequest(new Size(0, 0));
            }
        }

        // The app's store (image cache) in a folder of this machine's temp folder.
        private class Store : IIsolatedStorageFile
        {
            private static readonly string root = Path.Combine(Path.GetTempPath(), "forms-store");

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Path.Combine(root, path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(root, path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(root, path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(root, path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(root);
                return Task.FromResult<Stream>(new FileStream(Path.Combine(root, path), mode, access, share));
            }
        }

        // Animation frames every 16 ms on the main thread.
        private class LoopTicker : Ticker
        {
            private int run;

            protected override void EnableTimer()
            {
                Tick(++run);
            }

            protected override void DisableTimer()
            {
                run++;
            }

            private void Tick(int current)
            {
                DeviceLoop.Post(() =>
                {
                    if (current != run)
                        return;
                    SendSignals();
                    Tick(current);
                }, TimeSpan.FromMilliseconds(16));
            }
        }

        private class ScreenInfo : DeviceInfo
        {
            public ScreenInfo()
            {
                CurrentOrientation = DeviceOrientation.Portrait;
            }

            public override Size PixelScreenSize => new Size(1080, 2340);

            public override Size ScaledScreenSize => new Size(360, 780);

            public override double ScalingFactor => 3;
        }

        public class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                return new ResourceDictionary();
            }
        }
    }

    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
