namespace NordeZa.Models.InternalModels.DorbenixMediaInfo
{
    /// <summary>
    /// What FFmpeg reports about a media file.
    /// </summary>
    public class DorbenixMediaInfo
    {
    }
}
