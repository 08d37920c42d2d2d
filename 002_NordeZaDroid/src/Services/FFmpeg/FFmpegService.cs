/*
 * Android implementation of the FFmpeg service, where only muting a video is carried out; the
 * other operations and the temp-folder property throw NotSupportedException. FFMpegMuteVideo
 * builds an argument template with ({[FileIN]}) and ({[FileOUT]}) placeholders and passes it to
 * ExecFFMPegCommand. That method locates the executable through GetFFMpegFolder, points
 * Xabe.FFmpeg at it, fills in the quoted paths and starts the conversion. Errors are reported
 * through AuxTools.ErrMsgNotify instead of being thrown.
 */
using NordeZa.Models.InternalModels.DorbenixMediaInfo;
using NordeZa.Services.FFmpeg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xabe.FFmpeg;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.FFmpeg.FFmpegService))]

namespace NordeZa.Droid.Services.FFmpeg
{
    public class FFmpegService : IFFmpegService
    {
        public string FFMpegTempFolder { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        /// <summary>
        /// Builds ffmpeg/bin/ffmpeg.exe under the root returned by the global IBaseUrl service. If
        /// the lookup throws, the error is reported and File is returned, which is still null when
        /// the failure came before its creation.
        /// </summary>
        private async Task<Java.IO.File> GetFFMpegFolder(string ffmpegPath)
        {
            var Retorno = default(Java.IO.File);

            Java.IO.File File = null;

            string pathRaiz = "";

            try
            {
                var BaseUrl = DependencyService.Get<NordeZa.Services.BaseUrl.IBaseUrl>(DependencyFetchTarget.GlobalInstance);
                pathRaiz = BaseUrl.Get();
                File = new Java.IO.File(Path.Combine(pathRaiz, "ffmpeg", "bin", "ffmpeg.exe"));
                Retorno = File;
            }
            catch (Exception ex)
            {
                Utils.AuxTools.ErrMsgNotify(ex, "NordeZa.UWP.FFmpegService.GetFFMpegFolder");
                Retorno = File;
            }

            return Retorno;
        }

        /// <summary>
        /// Returns true unless an exception is caught, so true means the conversion task completed
        /// without throwing.
        /// </summary>
        private async Task<bool> ExecFFMPegCommand(string comando, string fileOrigen, string fileDest)
        {
            bool bResult = true;

            Java.IO.File FileFFMpeg = null;

            try
            {
                FileFFMpeg = await GetFFMpegFolder(Path.Combine("ffmpeg", "bin", "ffmpeg.exe"));
                string pathFFmpeg = FileFFMpeg.Path;

                Xabe.FFmpeg.FFmpeg.SetExecutablesPath(pathFFmpeg, "ffmpeg", "ffprobe");

                var conversion = new Conversion();

                if (FileFFMpeg != null)
                {
                    // Each placeholder becomes the path wrapped in double quotes with inner quotes
                    // backslash-escaped, so my "clip".mp4 becomes "my \"clip\".mp4". A null path
                    // leaves an empty pair of quotes.
                    comando = comando.Replace("({[FileIN]})", "\"" + fileOrigen?.Replace("\"", "\\\"") + "\"");
                    comando = comando.Replace("({[FileOUT]})", "\"" + fileDest?.Replace("\"", "\\\"") + "\"");
                    // Logs the final argument string through the error notifier, with no exception
                    // attached.
                    Utils.AuxTools.ErrMsgNotify(null, "FFMPeg comando: " + comando);

                    await conversion.Start(comando);
                }
            }
            catch (Exception ex)
            {
                Utils.AuxTools.ErrMsgNotify(ex, "NordeZa.UWP.FFmpegService.ExecFFMPegCommand");
                bResult = false;
            }

            return bResult;
        }

        public Task<string> FFMpegConcatVideo(List<string> listaVideos, string outputFilePath)
        {
            throw new NotSupportedException();
        }

        public Task FFMpegGenClipFromVideo(string urlVideo, int milisIni, int milisFin, List<Models.InternalModels.TextosDiapo> textosVideo, string outputFilePath)
        {
            throw new NotSupportedException();
        }

        public Task<DorbenixMediaInfo> FFMpegGetMediaInfo(string urlVideo)
        {
            throw new NotSupportedException();
        }

        public Task FFMpegImgToVideo(string inputFilePath, string outputFilePath, int duracion)
        {
            throw new NotSupportedException();
        }

        public async Task FFMpegMuteVideo(string inputFilePath, string outputFilePath)
        {
            string sFFMPeg = "";
            try
            {
                // -c copy copies the streams without re-encoding and -an drops audio, so the
                // output is the input minus its sound track.
                sFFMPeg = "-i ({[FileIN]}) -c copy -an ({[FileOUT]})";
                await ExecFFMPegCommand(sFFMPeg, inputFilePath, outputFilePath);
            }
            catch (Exception ex)
            {
                Utils.AuxTools.ErrMsgNotify(ex, "NordeZa.UWP.FFmpegService.FFMpegMuteVideo");
            }
        }

        public Task<string> FFMpegTrimVideoToReport(string inputFilePath, int milisIni, int milisFin, string outputFilePath)
        {
            throw new NotSupportedException();
        }
    }
}
