using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using NordeZa.Droid;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NordeZa.Tests
{
    /// <summary>
    /// The phone the tests use: the app on the device stand-in, its network pointed at the server
    /// stand-in, driven with the screen's typed commands.
    /// </summary>
    internal static class Phone
    {
        private static bool started;

        internal static readonly string ServerUrl;

        static Phone()
        {
            ServerUrl = Server.App.Start("http://127.0.0.1:0").Urls.First();
            HttpClient.DefaultProxy = new WebProxy(ServerUrl);
        }

        internal static string DataFolder => Environment.GetEnvironmentVariable("APP_DATA_DIRECTORY");

        /// <summary>
        /// Installs the app anew (no preferences, no stored rows, no downloads) unless told to keep
        /// its data, then starts it from the launcher.
        /// </summary>
        internal static string Start(bool keepData = false)
        {
            Quit();
            if (!keepData)
                Wipe();
            started = true;
            Screen.Start(typeof(SplashActivity));
            // The sign-in page shows its fields once the app has set up its data.
            return Until(screen => !screen.StartsWith("=== LoginPage ===") || screen.Contains("[entry"));
        }

        internal static void Quit()
        {
            if (started && !Screen.Ended)
                Screen.Run("quit");
        }

        /// <summary>
        /// Runs the commands one after the other and gives the screen as it stands after the last.
        /// A command that finds nothing to act on is tried again while the app works on, as a
        /// person waits for the page to show what they are after.
        /// </summary>
        internal static string Run(params string[] commands)
        {
            foreach (var command in commands)
            {
                for (var i = 0; i < 50 && Unmet(Screen.Run(command)); i++)
                    Screen.Run("wait 0.2");
            }
            return Screen.Current;
        }

        // The command found nothing to act on (yet): no such element or no alert.
        private static bool Unmet(string printed)
        {
            return printed.StartsWith("? no") || printed.StartsWith("? nothing");
        }

        internal static string SignIn(string mail, string password, bool remember = false)
        {
            Run("type Email " + mail, "type passwordEntry " + password);
            if (remember)
                Run("tap [ ]");
            Run("tap ico_acceder_round_blanco.svg");
            return Until(screen => !screen.StartsWith("=== LoginPage ===") && !screen.StartsWith("=== SplashScreenPage ===") || screen.Contains("--- alert"));
        }

        /// <summary>
        /// Runs the commands, then lets the app run until the screen shows the text.
        /// </summary>
        internal static string Shows(string text, params string[] commands)
        {
            Run(commands);
            return Until(screen => screen.Contains(text));
        }

        /// <summary>
        /// Runs the commands, then lets the app run until it shows the page named.
        /// </summary>
        internal static string Reach(string page, params string[] commands)
        {
            Run(commands);
            return Until(screen => screen.StartsWith("=== " + page + " ==="));
        }

        /// <summary>
        /// Lets the app run until the screen shows what is awaited, for twenty seconds at most.
        /// </summary>
        internal static string Until(Func<string, bool> shown)
        {
            for (var i = 0; i < 100 && !shown(Screen.Current); i++)
                Screen.Run("wait 0.2");
            return Screen.Current;
        }

        private static void Wipe()
        {
            if (File.Exists(NordeZa.Utils.Constants.DatabasePath))
            {
                var db = NordeZa.App.Database.Database;
                foreach (var table in db.QueryScalarsAsync<string>("SELECT name FROM sqlite_master WHERE type = 'table'").Result)
                    db.ExecuteAsync($"DELETE FROM \"{table}\"").Wait();
            }
            foreach (var file in Directory.GetFiles(DataFolder).Where(f => !f.EndsWith(".db3")))
                File.Delete(file);
            foreach (var folder in Directory.GetDirectories(DataFolder))
                Directory.Delete(folder, true);
        }
    }
}
