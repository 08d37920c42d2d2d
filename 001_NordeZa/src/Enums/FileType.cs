/*
 * Media file kind; None is the zero value, so an unset field means no type.
 */
namespace NordeZa.Enums
{
    public enum FileType
    {
        None,
        Image,
        Video
    }
}
