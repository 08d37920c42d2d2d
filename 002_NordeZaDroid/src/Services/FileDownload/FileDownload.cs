/*
 * Android implementation of the file-download service; DownloadFileAsync performs no download and
 * always returns false, so callers see every download as failed.
 */
using Android.Net.Wifi;
using System.Net.Http;
using System.Threading.Tasks;
using NordeZa.Services.BaseUrl;
using NordeZa.Services.FileDownload;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.FileDownload.FileDownload))]

namespace NordeZa.Droid.Services.FileDownload
{
    public class FileDownload : IFileDownload
    {
        public async Task<bool> DownloadFileAsync(string fileUrl, string downloadedFilePath)
        {
            return false;
        }
    }
}
