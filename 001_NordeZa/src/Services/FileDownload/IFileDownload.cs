using System.Threading.Tasks;

namespace NordeZa.Services.FileDownload
{
    /// <summary>
    /// Downloads a file to a local path on the device.
    /// </summary>
    public interface IFileDownload
    {
        /// <summary>
        /// DESCARGA UN FICHERO DE WEB
        /// </summary>
        /// <param name="fileUrl">RUTA DE ORIGEN O URL WEB</param>
        /// <param name="downloadedFilePath">RUTA DE DESTINO EN EL DISPOSITIVO</param>
        /// <returns>
        /// TRUE: DESCARGA OK, FALSE: ERROR EN LA DESCARGA
        /// </returns>
        Task<bool> DownloadFileAsync(string fileUrl, string downloadedFilePath);
    }
}
