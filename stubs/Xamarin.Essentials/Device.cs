// Stand-in for Xamarin.Essentials (not served here): the device's file system, network, identity, screen and version, read from this machine and its settings.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        // Nothing to hook up on the device stand-in.
        public static void Init(object activity, object bundle)
        {
        }
    }

    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("APP_DATA_DIRECTORY");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Assembly.GetEntryAssembly()?.GetName().Name ?? "app");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public enum NetworkAccess
    {
        None,
        Internet
    }

    public static class Connectivity
    {
        // The device's setting: DEVICE_NETWORK_ACCESS=None takes the network away.
        public static NetworkAccess NetworkAccess =>
            string.Equals(Environment.GetEnvironmentVariable("DEVICE_NETWORK_ACCESS"), "None", StringComparison.OrdinalIgnoreCase)
                ? NetworkAccess.None
                : NetworkAccess.Internet;
    }

    public sealed class DevicePlatform
    {
        public static readonly DevicePlatform Android = new DevicePlatform("Android");

        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public static class DeviceInfo
    {
        public static string Name => Setting("DEVICE_NAME", Environment.MachineName);

        public static string Model => Setting("DEVICE_MODEL", "Device stand-in");

        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string VersionString => Setting("DEVICE_OS_VERSION", "11");

        internal static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        // DEVICE_DISPLAY is "<width>x<height>@<density>" in physical pixels; a portrait phone by default.
        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                var parts = DeviceInfo.Setting("DEVICE_DISPLAY", "1080x1920@3").Split('x', '@');
                return new DisplayInfo(
                    double.Parse(parts[0], CultureInfo.InvariantCulture),
                    double.Parse(parts[1], CultureInfo.InvariantCulture),
                    double.Parse(parts[2], CultureInfo.InvariantCulture));
            }
        }
    }

    public static class VersionTracking
    {
        private static Version Version => Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0, 0);

        public static string CurrentVersion => Version.ToString(3);

        public static string CurrentBuild => Math.Max(Version.Revision, 0).ToString(CultureInfo.InvariantCulture);

        // Keeps the list of versions launched so far in the preferences.
        public static void Track()
        {
            var seen = Preferences.Get("VersionTracking.Versions", string.Empty);
            var current = CurrentVersion + "+" + CurrentBuild;
            if (Array.IndexOf(seen.Split('|'), current) < 0)
                Preferences.Set("VersionTracking.Versions", seen.Length == 0 ? current : seen + "|" + current);
        }
    }
}
