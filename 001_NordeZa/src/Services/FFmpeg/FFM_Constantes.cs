/*
 * Builds the x and y position options for text drawn by an FFmpeg drawtext filter from one of nine
 * alignments. It also holds three fixed alias tokens for the input file, output file and fonts
 * folder.
 */
using System;

using NordeZa.Utils;

namespace NordeZa.Services.FFmpeg
{
    public static class FFM_Constantes
    {
        #region Constantes

        public const string ksAliasFileIn = "({[FileIN]})";
        public const string ksAliasFileOut = "({[FileOUT]})";
        public const string ksAliasFontsFolder = "({[FONT]})";

        #endregion

        /// <summary>
        /// The result starts with ':' so it can be appended after other filter options. An offset
        /// of 0 counts as unset and becomes a 10-pixel margin pointing inward from the anchored
        /// edge, so an explicit 0 cannot be requested on an edge. Centered axes keep 0. For
        /// example, BottomRight with default offsets gives ":x=(w-tw)+-10:y=(h-th)+-10", which
        /// FFmpeg evaluates as 10 pixels in from the right and bottom.
        /// </summary>
        public static string FFmpegGetTextBounds(DiapoTextAlign txtAlign, int offsetX = 0, int offsetY = 0)
        {
            // An alignment outside the nine cases leaves this empty string as the result.
            string result = "";
            switch (txtAlign)
            {
                case DiapoTextAlign.TopLeft:
                    if (offsetX == 0) offsetX = 10;
                    if (offsetY == 0) offsetY = 10;
                    result = String.Format(":x={0}:y={1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.TopCenter:
                    if (offsetY == 0) offsetY = 10;
                    result = String.Format(":x=((w-text_w)/2)+{0}:y={1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.TopRight:
                    if (offsetX == 0) offsetX = -10;
                    if (offsetY == 0) offsetY = 10;
                    // tw and th are FFmpeg's short names for text_w and text_h, so both spellings
                    // in this method mean the same text size.
                    result = String.Format(":x=(w-tw)+{0}:y={1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.MiddleLeft:
                    if (offsetX == 0) offsetX = 10;
                    result = String.Format(":x={0}:y=((h-text_h)/2)+{1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.MiddleCenter:
                    result = String.Format(":x=((w-text_w)/2)+{0}:y=((h-text_h)/2)+{1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.MiddleRight:
                    if (offsetX == 0) offsetX = -10;
                    result = String.Format(":x=(w-tw)+{0}:y=((h-text_h)/2)+{1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.BottomLeft:
                    if (offsetX == 0) offsetX = 10;
                    if (offsetY == 0) offsetY = -10;
                    result = String.Format(":x={0}:y=(h-th)+{1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.BottomCenter:
                    if (offsetY == 0) offsetY = -10;
                    result = String.Format(":x=((w-text_w)/2)+{0}:y=(h-th)+{1}", offsetX, offsetY);
                    break;
                case DiapoTextAlign.BottomRight:
                    if (offsetX == 0) offsetX = -10;
                    if (offsetY == 0) offsetY = -10;
                    result = String.Format(":x=(w-tw)+{0}:y=(h-th)+{1}", offsetX, offsetY);
                    break;
            }

            return result;
        }
    }
}
