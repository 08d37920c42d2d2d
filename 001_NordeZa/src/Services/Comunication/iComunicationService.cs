/*
 * Network contract covering an online check, user login and password request, and report and slide
 * listings for a user with filter strings in two prefixed method families. It also downloads files
 * and checks whether a URL exists, returning success as a bool.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using NordeZa.Models.ReportSlides;
using NordeZa.Models.Usuarios;
using NordeZa.Enums;

namespace NordeZa.Services.Comunication
{
    public interface iComunicationService
    {
        /// <summary>
        /// omitirPreferencia defaults to false, so the plain call passes false.
        /// </summary>
        bool IsOnline(bool omitirPreferencia = false);

        Task<Usuario> NorneVik_LoginUsuario(string loginUsr, string loginPwd);

        Task<bool> NorneVik_RequestPassword(string loginUsr);

        Task<List<Models.Reports.Report>> CyveTro_ListReports(Usuario currentUsr, string filtros = null);

        Task<List<Slide>> CyveTro_SlidesInReport(Usuario currentUsr, string filtro);

        /// <summary>
        /// Takes a temporary file name in addition to the destination path, and reports success as
        /// a bool.
        /// </summary>
        Task<bool> DownloadFileAsync(string fileUrl, string downloadedFilePath, string tempFileName);

        Task<bool> FileUrlExist(string fileURL);

        Task<List<Models.Reports.Report>> DorbenixAPI_ListReports(Usuario currentUsr, string filtros);

        Task<List<Slide>> DorbenixAPI_SlidesInReport(Usuario currentUsr, string filtros);
    }
}
