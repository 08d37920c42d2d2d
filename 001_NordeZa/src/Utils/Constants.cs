/*
 * Holds app-wide settings that the rest of the code reads: local database file paths, service
 * endpoint and namespace strings, status words, format strings, size and timing limits,
 * Preferences keys and button parameter tags. Most members are compile-time constants. The two
 * database paths are recomputed from the app data directory on each read. The BtnParam members at
 * the end are static fields rather than const, so they can be reassigned at runtime and can't
 * serve as switch case labels or default parameter values.
 */
using System.IO;
using Xamarin.Essentials;

namespace NordeZa.Utils
{
    public static class Constants
    {
        public static string DatabasePath => Path.Combine(FileSystem.AppDataDirectory, "NordeZa.db3");
        public static string CultureDatabasePath => Path.Combine(FileSystem.AppDataDirectory, "NordeZaCulture.db3");

        public const string NorneVik_Url = "http://auth.sportsanalytics.example/nornevik/api/3.0/index.php";
        public const string NorneVik_Namespace = "<AUTH_NAMESPACE>";
        public const string CyveTro_Url = "http://cloud.sportsanalytics.example/api/pac_service.php";
        public const string CyveTro_Namespace = "<CLOUD_NAMESPACE>";

        public const string DorbenixSOAPStatus_ok = "success";
        public const string DorbenixSOAPStatus_error = "failed";

        public const string DorbenixUsuarioOffline = "offline";

        /// <summary>
        /// AuxTools.LimpiaURL takes ks_httpSeguro as its default prefix and falls back to
        /// ks_httpNormal when the URL doesn't contain it, comparing against these exact values.
        /// </summary>
        public const string ks_httpNormal = "http://";
        public const string ks_httpSeguro = "https://";

        public const string DorbenixAPI_Reports = "http://apidva.sportsanalytics.example/Coleccion";
        public const string DorbenixAPI_Diapos = "http://apidva.sportsanalytics.example/Diapos";
        
        public const string DorbenixAPI_Reports_Devel = "http://testapidva.sportsanalytics.example/Coleccion"; 
        public const string DorbenixAPI_Diapos_Devel = "http://testapidva.sportsanalytics.example/Diapos"; 

        public const int Analisis_thumb_AnchoMax = 196;
        public const int Analisis_thumb_AltoMax = 100;

        /// <summary>
        /// Custom TimeSpan formats need their literal colons and dots escaped with a backslash;
        /// with this one, 1 minute 5.25 seconds formats as 00:01:05.250.
        /// </summary>
        public const string ksFormato_TiempoAccion = @"hh\:mm\:ss\.fff";
        public const string ksFormato_TiempoHorasMin = @"hh\:mm";
        public const string ksFormato_TiempoHorasMinSec = @"hh\:mm\:ss";
        public const string ksFechaYMD = @"yyyy\/MM\/dd";
        /// <summary>
        /// This is the default format for AuxTools.IsDateTime, which parses it with the invariant
        /// culture; the escaped slash stays a literal slash instead of becoming the culture's date
        /// separator.
        /// </summary>
        public const string ksFechaESP = @"dd\/MM\/yyyy";

        public const int kiMaxBytes_Post = 60000;
        public const int kiMaxBytes_ImgPost = 55000;

        public const int kiMiliSecondsDiapo = 5000;

        public const string permissionConfig = "755";
        public const string keyClienteActivoID = "ClienteActivo_ID";
        public const string keyClienteActivoLogo = "ClienteActivo_Logo";

        public const int kiEnumClienteZENLALIA = 0;
        public const int kiEnumClienteALTAVEL = 1;
        public const string ksEnumClienteZENLALIA = "ZENLALIA";
        public const string ksEnumClienteALTAVEL = "ALTAVEL";

        /// <summary>
        /// ConstantsUrl reads these environment keys as literal strings rather than through these
        /// constants, so renaming a key here needs the same change there.
        /// </summary>
        public const string keyEntornoSports = "EntornoSports";
        public const string keyEntornoMedia = "EntornoMedia";
        public const string keyEntornoAdmin = "EntornoAdmin";
        public const string keyEntornoDescrip = "DescripcionEntorno";
        public const string keyEntornoID = "EntornoID";   
        
        public static string BtnParam_ExcludeParent = "EXCLUDEPARENT";
        
        public static string BtnParam_CheckCompletion = "CHECK_COMPLETION";
        public static string BtnParam_CheckCompletionValor = "COMP";
        public static string BtnParamValue_CheckCompletion_Canasta = "CANASTA";
        public static string BtnParamValue_CheckCompletion_Player = "PLAYER";
        public static string BtnParamValue_CheckCompletion_Team = "TEAM";
        public static string BtnParamValue_CheckCompletion_Referee = "REFEREE";
        public static string BtnParam_Per = "PER";        
        public static string BtnParam_EditNote = "EDITNOTE";

        public static string BtnParam_ShowMsg = "SHOWMSG";
    }
}
