/*
 * File output contract: save a memory stream and view it, choose a destination path, and open a
 * file or a folder.
 */
using System.IO;
using System.Threading.Tasks;

namespace NordeZa.Services.Save
{
    public interface ISaveService
    {
        Task SaveAndView(string filename, string contentType, MemoryStream stream);
        Task<string> SeleccionarRuta(string filename, string contentType);
        Task ViewFile(string fileName);
        Task ViewFolder(string folderName);
    }
}
