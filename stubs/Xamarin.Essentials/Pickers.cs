// Stand-in for Xamarin.Essentials (not served here): the device has no file picker or browser UI, so picking is cancelled and opening a link just completes.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FilePickerFileType
    {
        // Tokens only: nothing lists files on the device stand-in.
        public static readonly FilePickerFileType Images = new FilePickerFileType();
        public static readonly FilePickerFileType Videos = new FilePickerFileType();
        public static readonly FilePickerFileType Pdf = new FilePickerFileType();
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    public class FileResult
    {
        private readonly string fullPath;

        public FileResult(string fullPath)
        {
            this.fullPath = fullPath;
        }

        public string FileName => Path.GetFileName(fullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(fullPath));
    }

    public static class FilePicker
    {
        // No picker UI: the same as the user cancelling.
        public static Task<FileResult> PickAsync(PickOptions options = null) => Task.FromResult<FileResult>(null);
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred
    }

    public static class Browser
    {
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => Task.CompletedTask;
    }
}
