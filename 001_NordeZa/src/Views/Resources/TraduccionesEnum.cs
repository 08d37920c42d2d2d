/*
 * Every key equals its constant's name through nameof, and being const, each value is compiled
 * into every place that uses it.
 */
namespace NordeZa.Views.Resources
{
    /// <summary>
    /// Keys of the translated texts, named as the keys themselves.
    /// </summary>
    public static class TraduccionesEnum
    {
        /// <summary>
        /// The AllApp keys come before the Login keys, and each group is in ordinal order.
        /// </summary>
        public const string AllAppAceptar = nameof(AllAppAceptar);
        public const string AllAppConsulteST = nameof(AllAppConsulteST);
        public const string AllAppErrorCritico = nameof(AllAppErrorCritico);
        public const string AllAppInformacion = nameof(AllAppInformacion);
        public const string AllAppUsuarioIncompleto = nameof(AllAppUsuarioIncompleto);
        public const string AllAppUsuarioPasswordIncorrecto = nameof(AllAppUsuarioPasswordIncorrecto);
        public const string LoginRecordarUsuario = nameof(LoginRecordarUsuario);
        public const string LoginRecuperarPwd = nameof(LoginRecuperarPwd);
        public const string LoginRecuperarPwdMsg = nameof(LoginRecuperarPwdMsg);
    }
}
