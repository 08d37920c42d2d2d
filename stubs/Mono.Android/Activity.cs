// Stand-in for Mono.Android (no Android device here): activities with a real lifecycle, run on the device loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        // The task's activities, the top one last.
        private static readonly List<Activity> task = new List<Activity>();

        private bool resumed;

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnBackPressed()
        {
            // Back always finishes the activity here; from Android 12 on, the default back action
            // on a task's root launcher activity moves the task to the background instead.
            Finish();
        }

        /// <summary>
        /// OnPause and OnDestroy run at once inside this call here; on Android they come later,
        /// after the system handles the finish.
        /// </summary>
        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            var wasTop = task.Count > 0 && task[task.Count - 1] == this;
            Pause();
            OnDestroy();
            task.Remove(this);
            if (task.Count == 0)
                DeviceLoop.Ended = true;
            else if (wasTop && !DeviceLoop.InBackground)
                task[task.Count - 1].Resume();
        }

        public void FinishAndRemoveTask()
        {
            for (var i = task.Count - 1; i >= 0; i--)
                task[i].Finish();
        }

        /// <summary>
        /// nonRoot is ignored and the call always returns true here; on Android, with nonRoot
        /// false, a non-root activity gets false.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot)
        {
            if (task.Count > 0)
                task[task.Count - 1].Pause();
            DeviceLoop.InBackground = true;
            return true;
        }

        // The user opens the app again from the launcher.
        public static void BringTaskToFront()
        {
            DeviceLoop.InBackground = false;
            if (task.Count > 0)
                task[task.Count - 1].Resume();
        }

        private void Pause()
        {
            if (!resumed)
                return;
            resumed = false;
            OnPause();
        }

        private void Resume()
        {
            if (resumed)
                return;
            resumed = true;
            OnResume();
        }

        internal static void Launch(Type type)
        {
            DeviceLoop.InBackground = false;
            var previous = task.Count > 0 ? task[task.Count - 1] : null;
            previous?.Pause();
            var activity = (Activity)Activator.CreateInstance(type);
            task.Add(activity);
            activity.OnCreate(null);
            activity.Resume();
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                previous.Finish();
        }
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public virtual Context ApplicationContext => Android.App.Application.Context;

        // The activity starts once the current work on the main thread is done, as on a device.
        public virtual void StartActivity(Intent intent)
        {
            Android.OS.DeviceLoop.Ended = false;
            Android.OS.DeviceLoop.Post(() => Android.App.Activity.Launch(intent.Type));
        }

        public Java.IO.File GetExternalFilesDir(string type)
        {
            var dir = System.Environment.GetEnvironmentVariable("APP_DATA_DIRECTORY");
            if (string.IsNullOrEmpty(dir))
                dir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Assembly.GetEntryAssembly()?.GetName().Name ?? "app");
            dir = System.IO.Path.Combine(dir, "files", type ?? "");
            System.IO.Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            Type = type;
        }

        internal Type Type { get; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public class PersistableBundle
    {
    }

    public static class Environment
    {
        public static string DirectoryDownloads => "Download";

        /// <summary>
        /// Fixed to true here; on Android it depends on the device's storage.
        /// </summary>
        public static bool IsExternalStorageEmulated => true;
    }
}
