/*
 * Media-processing contract for video files: muting, turning an image into a video of a given
 * duration, concatenation, and cutting a clip by a millisecond range with a TextosDiapo list. It
 * also trims a video for reports and reads media info. A settable temp folder property goes with
 * these operations.
 */
using NordeZa.Models.InternalModels;
using NordeZa.Models.InternalModels.DorbenixMediaInfo;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NordeZa.Services.FFmpeg
{
    public interface IFFmpegService
    {
        Task FFMpegMuteVideo(string inputFilePath, string outputFilePath);
        Task FFMpegImgToVideo(string inputFilePath, string outputFilePath, int duracion);
        Task<string> FFMpegConcatVideo(List<string> listaVideos, string outputFilePath);
        Task FFMpegGenClipFromVideo(string urlVideo, int milisIni, int milisFin, List<TextosDiapo> textosVideo, string outputFilePath);
        string FFMpegTempFolder { get; set; }
        Task<DorbenixMediaInfo> FFMpegGetMediaInfo(string urlVideo);
        Task<string> FFMpegTrimVideoToReport(string inputFilePath, int milisIni, int milisFin, string outputFilePath);
    }
}
