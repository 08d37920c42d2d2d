using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Newtonsoft.Json;
using NordeZa.Models;
using NordeZa.Models.LogErrores;
using NordeZa.Services.Deportes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NordeZa.Utils
{
    /// <summary>
    /// Static helpers, mostly extension methods. Most of them catch their own exceptions and return
    /// a default value rather than throwing.
    /// </summary>
    public static class AuxTools
    {
        /// <summary>
        /// Devuelve una valor booleano conversión del dato enviado 
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="tipoConversion"> 0 => S N ; 1 => T F ; 2 => 1 0 </param>
        /// <returns></returns>
        public static bool Str2Bool(this object dato, StrBoolConvert tipoConversion = StrBoolConvert.Desde_SN)
        {
            try
            {
                // A null input always gives false, whatever tipoConversion is.
                if (dato == null)
                    return false;

                string val;
                // Desde_SN and any other enum value fall through to "S", so a new enum member
                // reads as S/N unless a case is added here and in Bool2Str.
                switch (tipoConversion)
                {
                    case StrBoolConvert.Desde_TF:
                        val = "T";
                        break;
                    case StrBoolConvert.Desde_Int:
                        val = "1";
                        break;
                    default:
                        val = "S";
                        break;
                }

                // The comparison ignores case, so "s" counts as "S". Any other text gives false,
                // including "N". A non-string input, such as a boxed int 1 with Desde_Int, makes
                // the cast throw, and the catch returns false.
                return ((string)dato).ToUpper() == val;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Devuelvelve la conversión del dato booleano en string
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="tipoConversion"> 0 => S N ; 1 => T F ; 2 => 1 0 </param>
        /// <returns></returns>
        public static string Bool2Str(bool dato, StrBoolConvert tipoConversion = StrBoolConvert.Desde_SN)
        {
            string valOn, valOff;
            // These letters match Str2Bool, so Bool2Str followed by Str2Bool with the same
            // tipoConversion returns the original bool.
            switch (tipoConversion)
            {
                case StrBoolConvert.Desde_TF:
                    valOn = "T";
                    valOff = "F";
                    break;
                case StrBoolConvert.Desde_Int:
                    valOn = "1";
                    valOff = "0";
                    break;
                default:
                    valOn = "S";
                    valOff = "N";
                    break;
            }

            return dato ? valOn : valOff;
        }

        /// <summary>
        /// Devuelve el valor numérico del tipo indicado
        /// </summary>
        /// <param name="datos">valor a convertir</param>
        /// <returns></returns>
        public static int dvNumI(this object datos)
        {
            int valor = 0;
            if (datos != null)
            {
                // The type is picked by substring of the lower-cased full type name.
                // "system.string" parses with TryParse, which leaves 0 on unparseable text. Any
                // name containing "int" (Int16, Int64, UInt32...) goes to Convert.ToInt32, which
                // throws OverflowException outside the Int32 range; nothing here catches it.
                // double, decimal and other types give 0.
                if (datos.GetType().ToString().ToLower().Contains("string"))
                    int.TryParse((string)datos, out valor);
                else if (datos.GetType().ToString().ToLower().Contains("int"))
                    valor = Convert.ToInt32(datos);
            }

            return valor;
        }

        /// <summary>
        /// Devuelve el valor numérico del tipo indicado 
        /// </summary>
        /// <param name="datos"></param>
        /// <returns></returns>
        public static double dvNumD(this object datos)
        {
            double valor = 0;
            if (datos != null)
            {
                // Strings are parsed with the invariant culture whatever the device culture is.
                // '.' is the decimal point and ',' is a group separator: "1,234.5" gives 1234.5.
                // Only a boxed System.Double is unboxed; float, int or decimal give 0.
                if (datos.GetType().ToString().ToLower().Contains("string"))
                    double.TryParse((string)datos, NumberStyles.Number, CultureInfo.InvariantCulture, out valor);
                else if (datos.GetType().ToString().ToLower().Contains("double"))
                    valor = (double)datos;
            }

            return valor;
        }

        /// <summary>
        /// Devuelve el carácter decimal del número
        /// </summary>
        /// <returns></returns>
        public static String getDecimalSeparator()
        {
            // This follows the device culture, unlike dvNumD, which always uses the invariant
            // culture: "," under es-ES, "." under en-US.
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// Devuelve si el texto pasado es un formato de fecha válido
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsDateTime(string text, string formato = Constants.ksFechaESP)
        {
            bool validformat = false;
            try
            {
                DateTime Temp;
                // The default format escapes '/', so the separator must be a literal slash on any
                // culture. "dd" and "MM" need two digits, so a single-digit day fails. Null text
                // gives false without throwing.
                validformat = DateTime.TryParseExact(text, formato, CultureInfo.InvariantCulture, DateTimeStyles.None,
                    out Temp);
            }
            catch (Exception e)
            {
                ErrMsgNotify(e, "NordeZa.AuxTools.IsDateTime");
            }

            return validformat;
        }

        /// <summary>
        /// Recupera en formato Date, la fecha indicada. Funciona independientemente del sistema operativo.
        /// </summary>
        /// <param name="fecha">Fecha a convertir</param>
        /// <returns></returns>
        public static DateTime GetDateTimeValid(this string fecha)
        {
            DateTime dtRetorno = DateTime.MinValue;
            try
            {
                // The order matters. es-ES (day first) is tried first, then the current culture,
                // then the invariant culture (month first), so an ambiguous day/month string takes
                // the Spanish reading. The last step uses Parse and throws if it fails; the catch
                // logs it and DateTime.MinValue is returned.
                if (!DateTime.TryParse(fecha, new CultureInfo("es-ES"), DateTimeStyles.None, out dtRetorno))
                    if (!DateTime.TryParse(fecha, out dtRetorno))
                        //esto es un error critico, se termina la cadena con mensaje de error
                        dtRetorno = DateTime.Parse(fecha, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                ErrMsgNotify(e, "NordeZa.AuxTools.GetDateTimeValid");
            }

            return dtRetorno;
        }

        /// <summary>
        /// Recupera el código a almacenar para identificar un registro.
        /// </summary>
        /// <param name="idCliente">Identificador del dato</param>
        /// <param name="id">Identificador del dato (si aun no exixte idCliente)</param>
        /// <param name="modificador">Texto para completar el id con algún modificador</param>
        /// <returns></returns>
        public static string GetSetIdCliente(object idCliente, object id, string modificador = "")
        {
            // A non-empty string idCliente is returned unchanged, and modificador is ignored.
            // Otherwise a non-null id gives its integer form plus modificador; a non-numeric id
            // gives "0" + modificador. With neither, the result is a new GUID without modificador.
            // A non-string idCliente makes the cast throw, and then only modificador is returned.
            string codigo = modificador;
            try
            {
                //si el identificador de cliente no esta informado lo generamos...
                if (idCliente == null || string.IsNullOrEmpty((string)idCliente))
                {
                    //comprobamos si existe el ID en BBDD... 
                    if (id != null)
                        codigo = dvNumI(id) + modificador;
                    else
                        codigo = GetSetGuidData(""); //...generamos un nuevo Id de registro unico
                }
                else //idCliente tiene Id asiganado ==> utilizamos el mismo valor
                    codigo = GetSetGuidData((string)idCliente);
            }
            catch (Exception e)
            {
                ErrMsgNotify(e, "NordeZa.AuxTools.GetSetIdCliente");
            }

            return codigo;
        }
        

        /// <summary>
        /// recuperar un GUID para informar en la base de datos antes de utilizarla en APPSPORTS si el GUID no existe, y
        /// setearlo (crearlo) si el GUID no existe
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        public static string GetSetGuidData(string dato)
        {
            //si no hay un identificador le informo uno nuevo
            if (string.IsNullOrEmpty(dato))
                dato = Guid.NewGuid().ToString();

            // Null or empty input becomes a new GUID in the 36-character hyphenated form; any
            // other text comes back unchanged.
            return dato;
        }


        /// <summary>
        /// Mostrar el mensaje de error en consola
        /// </summary>
        /// <param name="oEx">
        ///     Excepción a tratar
        /// </param>
        /// <param name="notas">
        ///     Notas complementarias al error
        /// </param>
        /// <param name="bNotificar">
        ///     Mostrar mensaje en caja informativa al usuario
        /// </param>
        /// <param name="bSubir">
        ///     Subir informacion de error al servidor
        /// </param>
        public static void ErrMsgNotify(this Exception oEx, string notas = "", bool bNotificar = false, bool bSubir = true, IDeportesService deportesService = null, bool isShowCancelBtn = false)
        {
            // A null exception is logged as APPINFO instead of APPERROR and is never uploaded.
            // ConstantsUrl relies on this for plain trace lines.
            StringBuilder sErrores = new StringBuilder("[APPERROR] - ");
            // The same timestamp text is written to the debug line and to LogError.Fecha.
            string sFechaActual = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            sErrores.Append(sFechaActual);
            sErrores.Append(" -> ");
            if (oEx != null)
                sErrores.Append(oEx.Message ?? "");
            else
                sErrores.Replace("APPERROR", "APPINFO");
            if (!string.IsNullOrEmpty(notas))
                sErrores.Append(" * NOTAS: " + notas + " *");
            Debug.WriteLine(sErrores.ToString());

            if (bNotificar)
            {
                // The alert call is not awaited, so this method returns before the user closes the
                // dialog. It needs Application.Current.MainPage to be set.
                if (isShowCancelBtn)
                    Application.Current.MainPage.DisplayAlert("NordeZa - Incidencia", oEx?.Message ?? "", "Ok", "Cancel");
                else
                    Application.Current.MainPage.DisplayAlert("NordeZa - Incidencia", oEx?.Message ?? "", "Ok");
            }

            // An upload happens only when there is an exception, bSubir is true and a service is
            // passed. deportesService defaults to null, so a call with default arguments never
            // uploads.
            if ((oEx != null) & bSubir && deportesService != null)
            {
                var datosLogErrDorbenix = new LogError();

                //recuperar datos de log
                string logMasterData = Preferences.Get("LogMasterData", string.Empty);
                if (!string.IsNullOrEmpty(logMasterData))
                {
                    datosLogErrDorbenix = JsonConvert.DeserializeObject<LogError>(logMasterData);
                }

                //fijar un identificador de log unico
                datosLogErrDorbenix.IdLogDorbenixCliente = GetSetGuidData("");
                datosLogErrDorbenix.DetalleError = oEx.Message;
                datosLogErrDorbenix.Fecha = sFechaActual;
                datosLogErrDorbenix.NotasDebug = oEx.StackTrace;
                datosLogErrDorbenix.TipoOperacion = 0; //no se ha definido aun
                datosLogErrDorbenix.tipoRegistro = notas;
                datosLogErrDorbenix.IdCodigoError = oEx.HResult;

                if (deportesService != null)
                    deportesService.LogErroresDorbenix(oEx, notas, datosLogErrDorbenix);
            }
        }

        /// <summary>
        /// Eliminar caracteres no soportados en XML
        /// </summary>
        /// <param name="sCadOrig">Cadena inicial</param>
        /// <returns></returns>
        public static string LimpiaStr(String sCadOrig)
        {
            // Only '#' is removed. A null argument throws.
            return sCadOrig.Replace("#", string.Empty);
        }

        /// <summary>
        /// Devuelve una URL completa yendo del http hasta la extensión del fichero
        /// </summary>
        /// <param name="sUrlOrig"></param>
        /// <returns></returns>
        public static string LimpiaURL(string sUrlOrig, string sPrefix = Constants.ks_httpSeguro)
        {
            string sRetorno = sUrlOrig;
            try
            {
                if (sPrefix == Constants.ks_httpSeguro && !sUrlOrig.Contains(sPrefix))
                    sPrefix = Constants.ks_httpNormal;

                string[] separadores = { sPrefix };
                sRetorno = sUrlOrig.Split(separadores, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(x => x.Contains(".mp4"));
                if (!string.IsNullOrEmpty(sRetorno) && !sRetorno.Contains(sPrefix))
                    sRetorno = sPrefix + sRetorno;
            }
            catch (Exception e)
            {
                ErrMsgNotify(e, "NordeZa.AuxTools.LimpiaURL");
                sRetorno = "";
            }

            return sRetorno;
        }

        /// <summary>
        /// Convertir la cadena recuperada de la respuesta del servicio MD1 a un diccionario <Key,Value>
        /// {
        ///     [
        ///         {'NombretCompetición':'ZENLALIA'},
        ///         {'Codigo':'1000A'},
        ///         {'TipoCalendario':'LIGA'},
        ///         {'Default':'S'}
        ///     ]
        /// }
        /// </summary>
        /// <param name="contenido">Cadena con el contenido a traducir</param>
        /// <param name="sInicio">Caracter que indica el inicio de una nueva entrada</param>
        /// <param name="sFin">Caracter que indica el final de una nueva entrada</param>
        /// <param name="sCmpInicio">Caracter que indica el inicio del nuevo campo</param>
        /// <param name="sCmpFin">Caracter que indica el final del nuevo campo</param>
        /// <param name="cSepCampos">Caracter que separa cada campo de la entrada</param>
        /// <param name="cSepKeyVal">Caracter que separa el Key del Value en cada campo</param>
        /// <param name="cDelimitador">Caracter que indica un final de entrada</param>
        /// <returns></returns>
        public static Dictionary<string,string> ConversorResultados(string contenido, string sInicio = "[", string sFin = "]", string sCmpInicio = "{", string sCmpFin = "}", string cSepCampos = ",", string cSepKeyVal = ":", string cDelimitador = "'")
        {
            Dictionary<string,string> dictResultado = new Dictionary<string, string>();
            // Brackets, braces and quotes are stripped, then the text is split into fields, for
            // example "[{'Codigo':'1000A'},{'Default':'S'}]" gives {Codigo:1000A, Default:S}. Each
            // separator string splits on every one of its characters, so keys and values must not
            // contain ',' or ':'.
            foreach (string camposSep in contenido.Replace(sInicio, "").Replace(sFin, "").Split(cSepCampos.ToCharArray()))
            {
                string[] keyValSep = camposSep.Replace(sCmpInicio, "").Replace(sCmpFin, "").Replace(cDelimitador, "").Split(cSepKeyVal.ToCharArray());
                // Nothing here is caught. A duplicate key makes Dictionary.Add throw. A field with
                // no key/value separator, including the single empty field of empty content,
                // throws IndexOutOfRangeException.
                dictResultado.Add(keyValSep[0], keyValSep[1]);
            }

            return dictResultado;
        }


        /// <summary>
        /// Encriptar texto plano utilizando el algoritmo MD5
        /// </summary>
        /// <param name="encryptionText">
        ///     Texto a transformar
        /// </param>
        /// <returns>
        ///     String con el texto cifrado en formato MD5 Hash
        /// </returns>
        public static string MD5Encryption(string encryptionText)
        {
            // The output is always 32 lowercase hex characters. For non-empty input it equals
            // Crypto.EncriptarMD5.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            var datoEncriptar = System.Text.Encoding.UTF8.GetBytes(encryptionText);
            datoEncriptar = md5.ComputeHash(datoEncriptar);
            var datoSalida = new System.Text.StringBuilder();
            foreach (var byt in datoEncriptar)
            {
                datoSalida.Append(byt.ToString("x2"));
            }

            return datoSalida.ToString();
        }

        /// <summary>
        /// Encriptar texto plano con opciones de clave de encriptado y donde se realiza el proceso
        /// </summary>
        /// <param name="sTexto">Texto plano a encriptar</param>
        /// <param name="encriptar">Si se debe encriptar o desencriptar</param>
        /// <param name="claveEncrip">Clave para realizar el proceso de encriptación</param>
        /// <returns></returns>
        public static string Encriptar(string sTexto, bool encriptar = true, string claveEncrip = "<ENCRYPTION_KEY>")
        {
            string sMensajeCrypt = "";
            int iCharClave = 0, iCharMsg = 0, i = 0, iChar;
            string[] aCharClave = null, aCharMsg = null;

            // With an empty key aCharClave stays null, so an encrypt call with any text fails at
            // the first key lookup.
            if (!string.IsNullOrEmpty(claveEncrip))
            {
                iCharClave = claveEncrip.Length;
                Array.Resize(ref aCharClave, iCharClave);
                for (i = 0; i < iCharClave; i++)
                {
                    aCharClave[i] = ((int)claveEncrip[i]).ToString();
                }
            }

            iCharMsg = sTexto.Length;
            Array.Resize(ref aCharMsg, iCharMsg);
            for (i = 0; i < iCharMsg; i++)
            {
                aCharMsg[i] = ((int)sTexto[i]).ToString();
            }

            //Encriptamos
            if (encriptar)
            {
                int j = 0;
                for (int iInd = 0; iInd < sTexto.Length; iInd++)
                {
                    // Each character code is added to the key character code at the same position,
                    // cycling through the key. For example, text "AB" with key "ab" gives 65+97
                    // and 66+98, that is "162-164".
                    iChar = dvNumI(aCharMsg[iInd]) + dvNumI(aCharClave[j]);
                    sMensajeCrypt = sMensajeCrypt + iChar.ToString() + "-";
                    j++;
                    if (j >= iCharClave)
                        j = 0;
                }
            }

            // With encriptar false nothing is built, so the result is "".
            if (sMensajeCrypt.Length == 0)
                return sMensajeCrypt;

            // This drops the trailing '-' added after the last number.
            return sMensajeCrypt.Substring(0, sMensajeCrypt.Length - 1);
        }

        /// <summary>
        /// Resumen PBKDF2 de la contraseña con su sal, como "sal:resumen"; sin sal se crea una nueva
        /// </summary>
        public static string HashPassword(string password, string salt = null)
        {
            // A new salt is the Base64 of 16 GUID bytes, 24 characters. PBKDF2 runs 10000
            // iterations and yields 32 bytes, 44 Base64 characters. Changing the iteration count
            // or the length makes every stored hash fail CheckPassword.
            salt = salt ?? Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 10000))
                return salt + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

        /// <summary>
        /// Si la contraseña corresponde al resumen que guardó HashPassword
        /// </summary>
        public static bool CheckPassword(string password, string hash)
        {
            // Base64 never contains ':', so the first ':' always separates salt and digest. The
            // whole "salt:digest" text is recomputed and compared.
            return hash != null && hash.Contains(":") && HashPassword(password, hash.Split(':')[0]) == hash;
        }

        /// <summary>
        /// CallerMemberName fills in the calling member's name; an explicit argument replaces it.
        /// </summary>
        public static string WhoAmI([CallerMemberName] string myself = "")
        {
            return myself;
        }

    }
}
