// Stand-in for the Android device (none here): starts the head's launcher activity and passes typed lines to the screen.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace Device
{
    public static class Program
    {
        public static int Main()
        {
            var launcher = typeof(NordeZa.Droid.MainActivity).Assembly.GetTypes()
                .FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (launcher == null)
            {
                Console.Error.WriteLine("No [Activity(MainLauncher = true)] in the app.");
                return 1;
            }
            // Lines are read on their own thread, so the app keeps running while the person reads the screen.
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            Console.Write(Screen.Start(launcher));
            while (!Screen.Ended)
            {
                if (lines.TryTake(out var line, 100))
                {
                    Console.Write(Screen.Run(line));
                    if (line.Trim() == "quit")
                        break;
                }
                else if (lines.IsCompleted)
                    break;
                else
                    Console.Write(Screen.Run("wait 0.1"));
            }
            return 0;
        }
    }
}
