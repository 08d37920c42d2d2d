// Stand-in for Mono.Android (no Android device here): the views, web view, media, permissions and resources the head names.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Resource ids are the generated constants as they are.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public string TooltipText { get; set; }
    }
}

namespace Android.Widget
{
    // Imported by the head's tooltip effect; nothing of it is called.
    public class TextView : Android.Views.View
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
    }
}

namespace Android.Net.Wifi
{
    // Imported by the head's download service; nothing of it is called.
    public class WifiManager : Java.Lang.Object
    {
    }
}

namespace Android.Webkit
{
    public interface IValueCallback
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    // No browser runs here: scripts are accepted and not run.
    public class WebView : Android.Views.View
    {
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
        }
    }
}

namespace Android.Graphics
{
    // An image held as PNG bytes; this machine's ffmpeg does the pixel work.
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] png)
        {
            Png = png;
        }

        internal byte[] Png { get; }

        public enum CompressFormat
        {
            Jpeg,
            Png
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (src == null)
                return null;
            var png = Ffmpeg.Run("-i pipe:0 -vf scale=" + dstWidth + ":" + dstHeight + " -f image2pipe -c:v png pipe:1", src.Png);
            return png == null ? null : new Bitmap(png);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(Png, 0, Png.Length);
            return true;
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
        {
            return Task.FromResult(Compress(format, quality, stream));
        }
    }

    internal static class Ffmpeg
    {
        // The bytes ffmpeg writes for the arguments, or null when it fails or is missing.
        public static byte[] Run(string arguments, byte[] input)
        {
            try
            {
                var info = new ProcessStartInfo("ffmpeg", "-v error -y " + arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(info))
                using (var output = new MemoryStream())
                {
                    process.ErrorDataReceived += (s, e) => { };
                    process.BeginErrorReadLine();
                    var writing = Task.Run(() =>
                    {
                        if (input != null)
                            process.StandardInput.BaseStream.Write(input, 0, input.Length);
                        process.StandardInput.Close();
                    });
                    process.StandardOutput.BaseStream.CopyTo(output);
                    process.WaitForExit();
                    writing.Wait();
                    return process.ExitCode == 0 && output.Length > 0 ? output.ToArray() : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace Android.Media
{
    public class MediaMetadataRetriever : Java.Lang.Object
    {
        private string path;

        public void SetDataSource(string path)
        {
            this.path = path;
        }

        // The frame at the time in microseconds, or null when it cannot be read.
        public Android.Graphics.Bitmap GetFrameAtTime(long timeUs)
        {
            var seconds = (timeUs / 1000000.0).ToString(CultureInfo.InvariantCulture);
            var png = Android.Graphics.Ffmpeg.Run("-ss " + seconds + " -i \"" + path + "\" -frames:v 1 -f image2pipe -c:v png pipe:1", null);
            return png == null ? null : new Android.Graphics.Bitmap(png);
        }

        public void Release()
        {
            path = null;
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        // The device stand-in grants every permission.
        public static Android.Content.PM.Permission CheckSelfPermission(Android.Content.Context context, string permission)
        {
            return Android.Content.PM.Permission.Granted;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
        }
    }
}
