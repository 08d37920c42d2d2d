namespace NordeZa.Enums
{
    /// <summary>
    /// Marca la funcionalidad a realizar sobre el video seleccionado
    /// </summary>
    public static class MediaToolsDiapo
    {
        /// <summary>
        /// Integer constants rather than an enum, so any int can be passed; zero means no operation
        /// on the selected video.
        /// </summary>
        public const int SinOperacion = 0;
        public const int SustituirVideo = 1;
        public const int InsertarVideoFrame = 2;
        public const int DividirVideo = 3;
    }

    
}
