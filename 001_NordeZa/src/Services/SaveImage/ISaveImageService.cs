/*
 * Saves an image or video stream under an id; overwrite, file type and default directory are all
 * optional.
 */
using NordeZa.Enums;
using System.IO;
using System.Threading.Tasks;

namespace NordeZa.Services.SaveImage
{
    public interface ISaveImageService
    {
        Task SaveMedia(Stream imgStream, string Id, bool OverwriteIfExist = false, FileType FileType = FileType.None, string defaultDir = null);
    }
}
