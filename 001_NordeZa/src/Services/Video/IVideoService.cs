/*
 * Grabs a video frame at a given position, returning it as a string or as a stream; width and
 * height both default to 0.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace NordeZa.Services.Video
{
    public interface IVideoService
    {
        Task<string> GetFrameFromVideo(string filename, TimeSpan videoPosition, int imgAncho = 0, int imgAlto = 0);
        Task<Stream> GetFrameStreamFromVideo(string filename, TimeSpan videoPosition, int imgAncho = 0, int imgAlto = 0);
    }
}
