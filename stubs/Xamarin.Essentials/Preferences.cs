// Stand-in for Xamarin.Essentials (not served here): preferences kept in a JSON file in the app data folder;
// the device's keystore-backed secure storage is not here, so its values are kept in the same file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object Gate = new object();

        public static string Get(string key, string defaultValue) => Read(key, "s", defaultValue, v => v);

        public static int Get(string key, int defaultValue) => Read(key, "i", defaultValue, v => int.Parse(v, CultureInfo.InvariantCulture));

        public static bool Get(string key, bool defaultValue) => Read(key, "b", defaultValue, bool.Parse);

        public static DateTime Get(string key, DateTime defaultValue) => Read(key, "d", defaultValue, v => DateTime.FromBinary(long.Parse(v, CultureInfo.InvariantCulture)));

        public static void Set(string key, string value) => Write(key, value == null ? null : "s:" + value);

        public static void Set(string key, int value) => Write(key, "i:" + value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, bool value) => Write(key, "b:" + value);

        public static void Set(string key, DateTime value) => Write(key, "d:" + value.ToBinary().ToString(CultureInfo.InvariantCulture));

        private static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.json");

        // Each value is stored as "<type tag>:<text>"; a value of another type reads as the default.
        private static T Read<T>(string key, string tag, T defaultValue, Func<string, T> parse)
        {
            lock (Gate)
            {
                return Load().TryGetValue(key, out var stored) && stored.StartsWith(tag + ":", StringComparison.Ordinal)
                    ? parse(stored.Substring(tag.Length + 1))
                    : defaultValue;
            }
        }

        private static void Write(string key, string stored)
        {
            lock (Gate)
            {
                var values = Load();
                if (stored == null)
                    values.Remove(key);
                else
                    values[key] = stored;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }

        private static Dictionary<string, string> Load()
        {
            var path = FilePath;
            return File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }

    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) => Task.FromResult(Preferences.Get("securestorage." + key, (string)null));

        public static Task SetAsync(string key, string value)
        {
            Preferences.Set("securestorage." + key, value);
            return Task.CompletedTask;
        }
    }
}
