/*
 * Android implementation of the media-saving service: SaveMedia writes a single timestamp line of
 * text to a fixed path.
 */
using System;
using System.Threading.Tasks;
using NordeZa.Services.SaveImage;
using NordeZa.Enums;
using Stream = System.IO.Stream;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.SaveImage.SaveImageService))]

namespace NordeZa.Droid.Services.SaveImage
{
    public class SaveImageService : ISaveImageService
    {
        public async Task SaveMedia(Stream stream, string Id, bool OverwriteIfExist = false, FileType FileType = FileType.Image, string defaultDir = null)
        {
            string filePath = "/storage/emulated/0/Android/data/com.example.one/cache/2203693cc04e0be7f4f024d5f9499e13/9334d305f25148a698c798a7300bf00d/Floyd Mayweather's Punch Vs Logan Paul's Punch.mp4";

            // Both branches leave the file holding exactly one line: a missing file is created,
            // and an existing one is deleted first, so the append-mode writer always starts from
            // an empty file.
            if (!File.Exists(filePath))
            {
                using (StreamWriter writer = new StreamWriter(filePath, true))
                {
                    // The time is converted to UTC and written as day/month/year and 24-hour
                    // hours, minutes and seconds, followed by a colon and fixed text.
                    writer.WriteLine(DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss") + ": Example .txt created using Xamarin.");
                }
            }
            else
            {
                File.Delete(filePath);
                using (StreamWriter writer = new StreamWriter(filePath, true))
                {
                    writer.WriteLine(DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss") + ": Example .txt created using Xamarin.");
                }
            }
        }
    }
}
