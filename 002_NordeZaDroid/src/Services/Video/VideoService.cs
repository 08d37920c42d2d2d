/*
 * Extracts one frame from a video file with MediaMetadataRetriever and scales it to the requested
 * size. GetFrameFromVideo saves the frame as a PNG with a random GUID name under the local
 * application data folder and returns that path, or an empty string when nothing is saved.
 * GetFrameStreamFromVideo returns the PNG in a memory stream positioned at 0, or null. Both gate
 * on the major Android version parsed from DeviceInfo.VersionString.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using NordeZa.Enums;
using NordeZa.Models.InternalModels.DorbenixMediaInfo;
using NordeZa.Services.Video;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using NordeZa.Utils;
using Xamarin.Forms;
using System.IO;
using NordeZa.Services.Deportes;
using System.Runtime.CompilerServices;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.Video.VideoService))]

namespace NordeZa.Droid.Services.Video
{
    public class VideoService : IVideoService
    {
        public async Task<string> GetFrameFromVideo(string filename, TimeSpan videoPosition, int imgAncho = 0, int imgAlto = 0)
        {
            // A zero width or height falls back to 98 or 50 pixels, so a call passing neither gets
            // a 98x50 thumbnail.
            if (imgAncho == 0) imgAncho = 98;
            if (imgAlto == 0) imgAlto = 50;

            var imgPath = string.Empty;

            var ver = DeviceInfo.VersionString;

            try
            {
                // Keeps only the major version, so "8.1.0" becomes "8"; a non-numeric string makes
                // Convert.ToInt32 throw, which is caught and reported, yielding an empty path.
                if (ver.Contains("."))
                    ver = ver.Substring(0, ver.IndexOf("."));

                if (Convert.ToInt32(ver) >= 8) //Android 8
                {
                    var retriever = new MediaMetadataRetriever();
                    retriever.SetDataSource(filename);
                    // GetFrameAtTime takes microseconds, so a 2.5 second position becomes
                    // 2,500,000.
                    Bitmap bitmap = retriever.GetFrameAtTime(Convert.ToInt64(videoPosition.TotalMilliseconds * 1000));
                    retriever.Release();
                    var scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, imgAncho, imgAlto, false);

                    if (scaledBitmap != null)
                    {
                        MemoryStream stream = new MemoryStream();
                        // PNG is lossless, so the quality argument 0 does not lower the output
                        // quality.
                        await scaledBitmap.CompressAsync(Bitmap.CompressFormat.Png, 0, stream);
                        byte[] bitmapData = stream.ToArray();
                        string path = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        string filePath = System.IO.Path.Combine(path, string.Format("{0}.png", Guid.NewGuid()));
                        Java.IO.FileOutputStream outStream = new Java.IO.FileOutputStream(filePath, true);
                        await outStream.WriteAsync(bitmapData);
                        outStream.Close();
                        imgPath = filePath;
                    }
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.Android.GetFrameFromVideo");
            }
            return imgPath;
        }

        public async Task<Stream> GetFrameStreamFromVideo(string filename, TimeSpan videoPosition, int imgAncho, int imgAlto)
        {
            var ver = DeviceInfo.VersionString;

            Stream streamCovertido = null;

            if (ver.Contains("."))
                ver = ver.Substring(0, ver.IndexOf("."));

            // Unlike GetFrameFromVideo, this needs major version 11 or higher and catches nothing,
            // so parse or retriever errors reach the caller; below 11 it returns null.
            if (Convert.ToInt32(ver) >= 11) //Android R
            {
                var retriever = new MediaMetadataRetriever();
                retriever.SetDataSource(filename);
                Bitmap bitmap = retriever.GetFrameAtTime(Convert.ToInt64(videoPosition.TotalMilliseconds * 1000));
                retriever.Release();

                if (bitmap != null)
                {
                    bitmap = Bitmap.CreateScaledBitmap(bitmap, imgAncho, imgAlto, false);
                    MemoryStream stream = new MemoryStream();
                    bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                    // The compressed stream is rewound so the copy starts at its beginning, and
                    // the copy is rewound so callers read from byte 0.
                    stream.Position = 0;
                    streamCovertido = new MemoryStream();

                    await stream.CopyToAsync(streamCovertido);
                    streamCovertido.Position = 0;
                }
            }
            return streamCovertido;
        }
    }
}
