/*
 * Client for the remote sign-in, report and slide services, with file download and URL checks. All
 * calls share one static HttpClient. Every call that needs the network first asks IsOnline and
 * returns null or false when offline, except sign-in, which then returns a local offline user.
 * Errors are passed to AuxTools.ErrMsgNotify and turned into null or false, so callers test
 * results rather than catch exceptions. The CyveTro_ calls send credentials built from the user's
 * mail and the password that online sign-in stored in SecureStorage under that mail.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NordeZa.Mappers;
using NordeZa.Models.CyveTro;
using NordeZa.Models.Dto.Reports;
using NordeZa.Models.Dto.Slides;
using NordeZa.Models.NorneVik;
using NordeZa.Models.Reports;
using NordeZa.Models.ReportSlides;
using NordeZa.Models.Usuarios;
using NordeZa.Utils;
using Xamarin.Essentials;

namespace NordeZa.Services.Comunication
{
    public class ComunicationService : iComunicationService
    {
        /// <summary>
        /// Shared by all instances and calls; HttpClient refuses a change to Timeout after its
        /// first request, which is why the timeout is set here.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(10) };

        /// <summary>
        /// Example: with internet access and the offlineMode preference set to true, IsOnline() is
        /// false but IsOnline(true) is true; the preference is false when it was never stored.
        /// </summary>
        public bool IsOnline(bool omitirPreferencia = false)
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet && (omitirPreferencia || !Preferences.Get("offlineMode", false));
        }

        public async Task<Usuario> NorneVik_LoginUsuario(string loginUsr, string loginPwd)
        {
            // When offline, this returns a user with the offline id, the typed mail and the plain
            // password, and contacts nothing.
            if (!IsOnline())
            {
                return new Usuario { IdUsuario = Constants.DorbenixUsuarioOffline, Mail = loginUsr, password = loginPwd };
            }
            try
            {
                // The request sends the UI language as a two-letter code such as "es", an empty
                // pin and activated = 1.
                var peticion = new login_info
                {
                    user = new loginUser { mail = loginUsr, lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName },
                    credentials = new loginCredentials { password = loginPwd, pin = "" },
                    options = new loginOptions { activated = 1 }
                };
                var respuesta = await PostJson(Constants.NorneVik_Url + "?action=login", peticion);
                var login = JsonConvert.DeserializeObject<ReturnLogin>(respuesta);
                // Success needs both the ok status and a user in data; any other reply is parsed
                // again as an error reply to get its message.
                if (login?.status == Constants.DorbenixSOAPStatus_ok && login.data?.user != null)
                {
                    var usuario = login.data.user.MapToModel();
                    // the services take the password itself, which the device keeps in its secure storage;
                    // the database keeps only its hash, for signing in offline
                    await SecureStorage.SetAsync(usuario.Mail, loginPwd);
                    usuario.password = AuxTools.HashPassword(loginPwd);
                    return usuario;
                }
                // A refused sign-in is shown to the user here; the caller only goes on with a user.
                var error = JsonConvert.DeserializeObject<ReturnLoginErr>(respuesta);
                AuxTools.ErrMsgNotify(new Exception(error?.message), "NordeZa.ComunicationService.NorneVik_LoginUsuario", true);
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.NorneVik_LoginUsuario", true);
            }
            // Reached after a refused sign-in or an exception; null is the only sign of failure.
            return null;
        }

        public async Task<bool> NorneVik_RequestPassword(string loginUsr)
        {
            try
            {
                // Offline gives false without a notice, while a refused request gives false after
                // a notice.
                if (!IsOnline())
                {
                    return false;
                }
                var peticion = new login_info { user = new loginUser { mail = loginUsr, lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName } };
                var respuesta = JsonConvert.DeserializeObject<ReturnLoginErr>(await PostJson(Constants.NorneVik_Url + "?action=recover", peticion));
                if (respuesta?.status == Constants.DorbenixSOAPStatus_ok)
                {
                    return true;
                }
                AuxTools.ErrMsgNotify(new Exception(respuesta?.message), "NordeZa.ComunicationService.NorneVik_RequestPassword", true);
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.NorneVik_RequestPassword", true);
            }
            return false;
        }

        public async Task<List<Report>> CyveTro_ListReports(Usuario currentUsr, string filtros = null)
        {
            try
            {
                if (!IsOnline())
                {
                    return null;
                }
                // filter is serialized as given, so a null filtros is sent as a JSON null.
                var peticion = new { credentials = await Credenciales(currentUsr), filter = filtros };
                var respuesta = JObject.Parse(await PostJson(Constants.CyveTro_Url + "?action=reports", peticion));
                // A reply that is not ok becomes an exception carrying its error field, so it goes
                // through the same catch and notification path as network errors.
                if ((string)respuesta["status"] != Constants.DorbenixSOAPStatus_ok)
                {
                    throw new Exception((string)respuesta["error"]);
                }
                // Missing data or reports gives an empty list, so an empty list means no reports
                // and null means offline or a failure.
                var lista = respuesta["data"]?["reports"]?.ToObject<List<ReportDto>>() ?? new List<ReportDto>();
                return lista.Select(x => x.MapToModel()).ToList();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.CyveTro_ListReports");
                return null;
            }
        }

        public async Task<List<Slide>> CyveTro_SlidesInReport(Usuario currentUsr, string filtro)
        {
            try
            {
                if (!IsOnline())
                {
                    return null;
                }
                var peticion = new { credentials = await Credenciales(currentUsr), filter = new SlidesFilter { report = filtro } };
                var respuesta = JsonConvert.DeserializeObject<ReturnSlidesList>(await PostJson(Constants.CyveTro_Url + "?action=slides", peticion));
                // A reply that cannot be read into a status object also counts as not ok and
                // throws with a null message.
                if (respuesta?.status != Constants.DorbenixSOAPStatus_ok)
                {
                    throw new Exception(respuesta?.error);
                }
                return (respuesta.data?.slides ?? new List<SlideDto>()).Select(x => x.MapToModel()).ToList();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.CyveTro_SlidesInReport");
                return null;
            }
        }

        public async Task<List<Report>> DorbenixAPI_ListReports(Usuario currentUsr, string filtros)
        {
            try
            {
                if (!IsOnline())
                {
                    return null;
                }
                // Both values are escaped, and a null filtros is sent as an empty value; for
                // example, "a b" becomes "a%20b". A null IdUsuario throws inside
                // Uri.EscapeDataString and ends in the catch.
                var url = Constants.DorbenixAPI_Reports + "?idUsuario=" + Uri.EscapeDataString(currentUsr.IdUsuario) + "&filtros=" + Uri.EscapeDataString(filtros ?? "");
                // There is no status check here: the list comes straight from Result, and GetJson
                // has already thrown on an HTTP error status.
                var respuesta = JsonConvert.DeserializeObject<ReturnReportList_Rest>(await GetJson(url));
                return (respuesta?.Result ?? new List<ReportDto>()).Select(x => x.MapToModel()).ToList();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.DorbenixAPI_ListReports");
                return null;
            }
        }

        public async Task<List<Slide>> DorbenixAPI_SlidesInReport(Usuario currentUsr, string filtros)
        {
            try
            {
                if (!IsOnline())
                {
                    return null;
                }
                // filtros is sent as idColeccion in this call.
                var url = Constants.DorbenixAPI_Diapos + "?idUsuario=" + Uri.EscapeDataString(currentUsr.IdUsuario) + "&idColeccion=" + Uri.EscapeDataString(filtros ?? "");
                var respuesta = JsonConvert.DeserializeObject<ReturnSlidesList_Rest>(await GetJson(url));
                return (respuesta?.Result ?? new List<SlideDto>()).Select(x => x.MapToModel()).ToList();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.DorbenixAPI_SlidesInReport");
                return null;
            }
        }

        public async Task<bool> DownloadFileAsync(string fileUrl, string downloadedFilePath, string tempFileName)
        {
            string temporal = null;
            try
            {
                // The folder is created first so the partial file can be written next to the
                // target, which keeps the final File.Move inside one folder.
                var carpeta = Path.GetDirectoryName(Path.GetFullPath(downloadedFilePath));
                Directory.CreateDirectory(carpeta);
                // Only the file name of tempFileName is kept, or a new Guid is used when it is
                // null, and ".part" is appended; for example, "x/clip.mp4" becomes "clip.mp4.part"
                // in the target folder.
                temporal = Path.Combine(carpeta, Path.GetFileName(tempFileName ?? Guid.NewGuid().ToString()) + ".part");
                // ResponseHeadersRead lets the body stream to disk instead of being buffered in
                // memory first.
                using (var respuesta = await client.GetAsync(fileUrl, HttpCompletionOption.ResponseHeadersRead))
                {
                    // An HTTP error status throws before the partial file is created.
                    respuesta.EnsureSuccessStatusCode();
                    using (var origen = await respuesta.Content.ReadAsStreamAsync())
                    using (var destino = File.Create(temporal))
                    {
                        await origen.CopyToAsync(destino);
                    }
                }
                // This File.Move overload throws if the target exists, so an old file is deleted
                // first; the target is replaced only once the whole body is on disk.
                if (File.Exists(downloadedFilePath))
                {
                    File.Delete(downloadedFilePath);
                }
                File.Move(temporal, downloadedFilePath);
                return true;
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.DownloadFileAsync");
                // Errors during cleanup are swallowed so the method still returns false.
                try
                {
                    if (temporal != null && File.Exists(temporal))
                    {
                        File.Delete(temporal);
                    }
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        public async Task<bool> FileUrlExist(string fileURL)
        {
            try
            {
                // HEAD fetches headers only. Any 2xx status counts as existing, other statuses
                // give false without a notice, and network errors give false with one.
                using (var peticion = new HttpRequestMessage(HttpMethod.Head, fileURL))
                using (var respuesta = await client.SendAsync(peticion))
                {
                    return respuesta.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.ComunicationService.FileUrlExist");
                return false;
            }
        }

        private static async Task<api_credentials> Credenciales(Usuario usuario)
        {
            // The caller field is always the fixed string "NordeZa".
            return new api_credentials { user = usuario.Mail, password = await SecureStorage.GetAsync(usuario.Mail), caller = "NordeZa" };
        }

        private static async Task<string> PostJson(string url, object cuerpo)
        {
            // The body is returned whatever the HTTP status, so callers judge success only from
            // the JSON status field.
            using (var contenido = new StringContent(JsonConvert.SerializeObject(cuerpo), Encoding.UTF8, "application/json"))
            using (var respuesta = await client.PostAsync(url, contenido))
            {
                return await respuesta.Content.ReadAsStringAsync();
            }
        }

        private static async Task<string> GetJson(string url)
        {
            using (var respuesta = await client.GetAsync(url))
            {
                // Unlike PostJson, this throws on a non-success HTTP status.
                respuesta.EnsureSuccessStatusCode();
                return await respuesta.Content.ReadAsStringAsync();
            }
        }
    }
}
