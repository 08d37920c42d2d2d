/*
 * Downloads a URL into a local file by streaming the HTTP response into a newly created file. It
 * returns true on success and false on any failure.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace NordeZa.Services.FileDownload
{
    public class FileDownload : IFileDownload
    {
        public async Task<bool> DownloadFileAsync(string fileUrl, string downloadedFilePath)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    using (var s = await client.GetStreamAsync(fileUrl))
                    using (var fs = File.Create(downloadedFilePath))
                    {
                        await s.CopyToAsync(fs);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // Every exception, whether from the request, the path or the copy, becomes false
                // and its details are dropped.
                return false;
            }
        }
    }
}
