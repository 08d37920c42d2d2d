/*
 * Text alignment as a 3x3 grid numbered 1 to 9 row by row from top-left, so MiddleCenter is 5,
 * plus three string-to-bool source formats.
 */
namespace NordeZa.Utils
{
    public enum DiapoTextAlign
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomLeft = 7,
        BottomCenter = 8,
        BottomRight = 9
    }

    public enum StrBoolConvert
    {
        Desde_SN,
        Desde_TF,
        Desde_Int
    }
}
