/*
 * Wraps the app's calls to a remote web service using one HttpClient per service instance. Each
 * request method checks for a stored OAuth token, Internet access, or both, and builds a query
 * string on an endpoint address from ConstantsUrl. It then sends a GET or POST and reads the JSON
 * reply with Newtonsoft.Json, turning DTOs into models through mapper classes for countries,
 * languages and service parameters. Most methods re-read the shared _offlineMode flag from
 * preferences and skip the network when it is set. Failures are caught per call and reported
 * through AuxTools.ErrMsgNotify, so callers get null, or -4 from ActualizarToken, and must check
 * for it.
 */
using NordeZa.Extensions.JSON;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using NordeZa.Models.Dto.Usuarios;
using Xamarin.Essentials;
using NordeZa.Utils;
using NordeZa.Repository;
using NordeZa.Models.Paises;
using NordeZa.Models.Dto.Paises;
using NordeZa.Models.Idiomas;
using NordeZa.Models.Dto.Idiomas;
using NordeZa.Models.Categorias;
using NordeZa.Models.Dto.Categorias;
using NordeZa.Models.TiposListas;
using NordeZa.Models.LogErrores;
using Xamarin.Forms;
using NordeZa.Mappers;
using NordeZa.Models.Dto.ParametrosServicio;
using NordeZa.Models.ParametrosServicio;

namespace NordeZa.Services.Deportes
{
    /// <summary>
    /// Stateless apart from the HTTP client, the endpoint holder and the offline flag, so one
    /// instance can serve every screen; the local error repository is opened on App.Database when
    /// the instance is created.
    /// </summary>
    public class DeportesService : IDeportesService
    {
        /// <summary>
        /// Overwritten from the "offlineMode" preference at the start of most calls and only read
        /// within the same call, so its value between calls has no meaning.
        /// </summary>
        private bool _offlineMode;

        /// <summary>
        /// Reused for every request made by this instance rather than created per call; the timeout
        /// set in the constructor applies to all of them.
        /// </summary>
        private HttpClient _client;


        /// <summary>
        /// Every request URI is built by concatenating one of these endpoint strings with a query
        /// string that starts with '?', so each must be an absolute URL without its own query, or
        /// new Uri throws or produces a malformed address.
        /// </summary>
        private ConstantsUrl _constantesUrl;

        /// <summary>
        /// Settable so callers can replace the endpoint set after construction; later calls pick up
        /// the new instance at once.
        /// </summary>
        public ConstantsUrl ConstantesURL
        {
            get { return _constantesUrl; }
            set { _constantesUrl = value; }
        }


        //PoolConnection bd
        public IRepository<LogError> logErroresRepository = new Repository<LogError>(App.Database.Database);

        /// <summary>
        /// Sets up the client and the default endpoints; no network traffic happens until a method
        /// is called.
        /// </summary>
        public DeportesService()
        {
            _client = new HttpClient();
            // max 10 minutos para la llamada rest api get services
            _client.Timeout = TimeSpan.FromMinutes(10);

            // Endpoints start from the defaults of a fresh ConstantsUrl until ConstantesURL is
            // reassigned.
            _constantesUrl = new ConstantsUrl();
        }

        /// <summary>
        /// Result contract: null when there is no Internet, the status is not a success or the call
        /// throws; an empty list when the reply body is longer than two characters; otherwise a
        /// two-item list of null followed by the integer reply. No token is needed and the offline
        /// preference is read but not consulted here.
        /// </summary>
        public async Task<List<object>> ComprobarUsuario(string email, string pwd)
        {
            NetworkAccess accessType = Connectivity.NetworkAccess;
            _offlineMode = Preferences.Get("offlineMode", false);


            List<object> oResult = new List<object>();
            if (accessType == NetworkAccess.Internet)
            {
                // Email and encrypted password are passed through Uri.EscapeDataString so
                // characters such as '@', '+' or '/' reach the server as %40, %2B or %2F instead
                // of breaking the query.
                string pars = string.Format("?usuario={0}&plataforma={1}&pass={2}", Uri.EscapeDataString(email), "ED", Uri.EscapeDataString(AuxTools.Encriptar(pwd, true, "ENCRYPTION_KEY")));
                Uri uri = new Uri(_constantesUrl.ComprobarUsuario + pars);

                try
                {
                    HttpResponseMessage response;
                    response = await _client.GetAsync(uri);
                    if (response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        // Worked cases: body "7" has length 1 and becomes 7; body "-1" has length
                        // 2 and becomes -1; body "123" or "\"ok\"" is longer than 2 and yields the
                        // empty list. Only short integer replies therefore reach the success
                        // branch.
                        if (content.Length > 2)
                        {
                            //ERROR: no trae nada del ws.
                            return oResult;
                        }
                        else
                        {
                            //No hay error
                            int tokenData = JsonConvert.DeserializeObject<int>(content);
                            // Slot 0 is always null and slot 1 holds the integer, so callers read
                            // the value at index 1.
                            oResult.Add(null);
                            oResult.Add(tokenData);
                            return oResult;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Network failures and the 10-minute timeout, which HttpClient reports as
                    // TaskCanceledException, end up here and then fall through to return null.
                    AuxTools.ErrMsgNotify(ex, "", false, true, null);
                }
            }
            


            return null;
        }

        /// <summary>
        /// Requires a stored token and Internet access; the offline preference is read but does not
        /// gate this request.
        /// </summary>
        public async Task<Models.Usuarios.Usuario> RecuperarUsuario(int idUsuario)
        {
            string token = Preferences.Get("oauth_token", string.Empty);

            //Comprobamos si hay token
            if (!string.IsNullOrEmpty(token))
            {
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet)
                {
                    //Preparamos los parámetros asociados a la petición
                    string pars = "?idUsuario={0}&ultimaActualizacion={1}&token={2}";
                    // ultimaActualizacion is a fixed past instant converted to UTC and formatted
                    // with the current culture, then escaped because that text contains spaces,
                    // slashes and colons; the token is inserted unescaped.
                    pars = string.Format(pars, idUsuario, Uri.EscapeDataString(new DateTime(2000, 1, 1, 1, 1, 1).ToUniversalTime().ToString()), token);
                    Uri uri = new Uri(_constantesUrl.RecuperarUsuario + pars);

                    try
                    {
                        HttpResponseMessage response;
                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            string content = await response.Content.ReadAsStringAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Silently does nothing without a token, without Internet, or when offline mode is set;
        /// success is not reported back to the caller.
        /// </summary>
        public async Task EditarUsuario(Models.Usuarios.Usuario usuario)
        {
            string token = Preferences.Get("oauth_token", string.Empty);

            //Comprobamos si hay token
            if (!string.IsNullOrEmpty(token))
            {
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    //Preparamos los parámetros asociados a la peticiónn
                    string pars = string.Format("?token={0}", token);
                    // The whole user model travels as JSON in the request body, while the token
                    // travels in the query string.
                    string content = JsonConvert.SerializeObject(usuario);

                    Uri uri = new Uri(_constantesUrl.EditarUsuario + pars);

                    // The body is JSON but is labelled text/plain, so the endpoint receives it
                    // under that content type.
                    StringContent stringContent = new StringContent(content, Encoding.UTF8, "text/plain");

                    try
                    {
                        HttpResponseMessage response;
                        response = await _client.PostAsync(uri, stringContent);
                        if (response.IsSuccessStatusCode)
                        {
                            string contentResponse = await response.Content.ReadAsStringAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                    }
                }
            }
        }

        /// <summary>
        /// Registers the device without needing a token: only Internet access is checked. It
        /// returns the deserialized TokenData on a success status and null otherwise.
        /// </summary>
        public async Task<TokenData> CrearDispositivo(Models.Usuarios.Usuario usuario)
        {
            //Comprobamos si hay red
            NetworkAccess accessType = Connectivity.NetworkAccess;
            _offlineMode = Preferences.Get("offlineMode", false);
            if (accessType == NetworkAccess.Internet)
            {
               
                // Platform name as reported by Xamarin.Forms; on UWP it is refined by form factor.
                // For example, UWP on a desktop gives "UWP Desktop", a UWP tablet gives "UWP
                // Tablet", and Android stays "Android".
                string entorno = Xamarin.Forms.Device.RuntimePlatform;

                if (entorno == Xamarin.Forms.Device.UWP)
                {
                    if (Xamarin.Forms.Device.Idiom == TargetIdiom.Desktop)
                    {
                        entorno = entorno + " " + "Desktop";
                    }
                    else if (Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet)
                    {
                        entorno = entorno + " " + "Tablet";
                    }
                }

                var dto = new Models.Dto.Dispositivo.Dispositivo
                {
                    Entorno = entorno,

                };

                //Preparamos los parámetros asociados a la petición.
                string content = JsonConvert.SerializeObject(dto);

                // The same serialized DTO is sent twice, once escaped into the datosDispositivo
                // query parameter and once as the JSON body.
                string pars = "?datosDispositivo=" + Uri.EscapeDataString(content);

                Uri uri = new Uri(_constantesUrl.CrearDispositivo + pars);

                StringContent stringContent = new StringContent(content, Encoding.UTF8, "application/json");

                try
                {
                    HttpResponseMessage response;
                    response = await _client.PostAsync(uri, stringContent);
                    if (response.IsSuccessStatusCode)
                    {
                        string contentResponse = await response.Content.ReadAsStringAsync();
                        // A reply whose JSON does not fit TokenData throws here and is handled by
                        // the catch, giving null.
                        return JsonConvert.DeserializeObject<TokenData>(contentResponse);
                    }
                }
                catch (Exception ex)
                {
                    AuxTools.ErrMsgNotify(ex, "", false, true, null);
                }

                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Always stores the error record locally first, then uploads it only when a token and
        /// Internet access are present. A failure in either step, including the local insert, is
        /// caught and reported instead of being thrown to the caller.
        /// </summary>
        public async Task LogErroresDorbenix(Exception oEx, string notas, LogError logError)
        {
            try
            {
                // The endpoint is sent a JSON array, so the single record is wrapped in a one-item
                // list and serializes as "[{...}]".
                List<LogError> listaErrores = new List<LogError>();
                listaErrores.Add(logError);
                // Runs before any network check, so the record is kept on the device even when the
                // upload is skipped or fails.
                await logErroresRepository.Insert(logError);

                //Comprobamos si hay token
                string token = Preferences.Get("oauth_token", string.Empty);
                if (!string.IsNullOrEmpty(token))
                {
                    //Comprobamos si hay red
                    NetworkAccess accessType = Connectivity.NetworkAccess;
                    // Forced to false, so the user's offline preference never blocks uploading
                    // errors; the check on the next line depends only on connectivity.
                    _offlineMode = false;
                    if (accessType == NetworkAccess.Internet && !_offlineMode)
                    {
                        //Preparamos los parámetros asociados a la peticiónn
                        string pars = string.Format("?token={0}", token);
                        string content = JsonConvert.SerializeObject(listaErrores);
                        Uri uri = new Uri(_constantesUrl.LogErroresDorbenix + pars);
                        StringContent stringContent = new StringContent(content, Encoding.UTF8, "text/plain");
                        HttpResponseMessage response = null;
                        response = await _client.PostAsync(uri, stringContent);
                        if (response.IsSuccessStatusCode)
                        {
                            string contentResponse = await response.Content.ReadAsStringAsync();
                            // The reply must be a JSON array of string-to-string objects; any
                            // other shape throws and goes to the catch below.
                            List<Dictionary<string, string>> returnValue = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(contentResponse);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports with the method's own name as context and the fourth argument false,
                // unlike the other methods, which pass true.
                AuxTools.ErrMsgNotify(ex, "NordeZa.DeportesService.LogErroresDorbenix", false, false, null);
            }
        }

        /// <summary>
        /// Gated on token, Internet access and offline mode. currentDate is inserted unescaped as
        /// ultimaActualizacion, so it must already be URL-safe text.
        /// </summary>
        public async Task<List<TiposListas>> RecuperarTiposListas(string currentDate)
        {
            List<TiposListas> lstTiposListas = null;

            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    Uri uri;

                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?token={0}&ultimaActualizacion={1}", token, currentDate);
                    uri = new Uri(_constantesUrl.RecuperarTiposListasJugadores + pars);

                    try
                    {
                        //Llamamos a la URI y recogemos respuesta. 
                        HttpResponseMessage response;
                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            return null;
                        }

                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                        // Keeps the result null after a failure so the final return hands null to
                        // the caller.
                        lstTiposListas = null;
                    }

                }

            }
            return lstTiposListas;
        }

        /// <summary>
        /// Only the token is checked here, not connectivity, so a missing network surfaces as an
        /// exception that the catch reports.
        /// </summary>
        public async Task PruebaFicheros(Models.Dto.File file)
        {
            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {

                string content = JsonConvert.SerializeObject(file);

                //Preparamos los parámetros asociados a la petición. 
                string pars = content;
                // The token is spliced into the serialized object by dropping its closing brace
                // and appending a token property. Example: {"Name":"a"} becomes {"Name":"a" and
                // then {"Name":"a","token":"T"} before escaping. This requires the serializer
                // output to end with '}'.
                pars = pars.Substring(0, pars.Length - 1);
                pars = "?datosPdf=" + Uri.EscapeDataString(pars + ",\"token\":\"" + token + "\"}");

                Uri uri = new Uri(_constantesUrl.PruebaFicheros + pars);

                // The body carries the original JSON without the token; only the query-string copy
                // includes it.
                StringContent stringContent = new StringContent(content, Encoding.UTF8, "application/json");

                try
                {
                    HttpResponseMessage response;
                    response = await _client.PostAsync(uri, stringContent);
                    if (response.IsSuccessStatusCode)
                    {
                        string contentResponse = await response.Content.ReadAsStringAsync();
                    }
                }
                catch (Exception ex)
                {
                    AuxTools.ErrMsgNotify(ex, "", false, true, null);
                }
            }
        }

        /// <summary>
        /// Returns the mapped country list on a success status and null otherwise. An empty JSON
        /// array gives an empty list, while a body of "null" makes the foreach throw, which the
        /// catch turns into null.
        /// </summary>
        public async Task<List<Pais>> RecuperarPaises(string currentDate)
        {
            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?token={0}&ultimaActualizacion={1}", token, currentDate);
                    Uri uri = new Uri(_constantesUrl.RecuperarPaises + pars);

                    try
                    {
                        HttpResponseMessage response;
                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            // Parsing uses the project's NumberConverter, and each DTO is then
                            // converted by PaisMapper in reply order.
                            List<PaisDTO> dtoLista = JsonConvert.DeserializeObject<List<PaisDTO>>(await response.Content.ReadAsStringAsync(), new NumberConverter());
                            List<Pais> lista = new List<Pais>();

                            foreach (PaisDTO dto in dtoLista)
                            {
                                Pais pais = PaisMapper.MapToModel(dto);
                                lista.Add(pais);
                            }

                            return lista;
                        }

                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                    }

                }
            }


            return null;
        }

        /// <summary>
        /// Same flow as RecuperarPaises, but for languages mapped through IdiomasMapper: the result
        /// is null on any skip or failure and a possibly empty list on success.
        /// </summary>
        public async Task<List<Idioma>> RecuperarIdiomas(string currentDate)
        {
            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?token={0}&ultimaActualizacion={1}", token, currentDate);
                    Uri uri = new Uri(_constantesUrl.RecuperarIdiomas + pars);

                    try
                    {
                        HttpResponseMessage response;
                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            List<IdiomaDTO> dtoLista = JsonConvert.DeserializeObject<List<IdiomaDTO>>(await response.Content.ReadAsStringAsync(), new NumberConverter());
                            List<Idioma> lista = new List<Idioma>();

                            foreach (IdiomaDTO dto in dtoLista)
                            {
                                Idioma idioma = IdiomasMapper.MapToModel(dto);
                                lista.Add(idioma);
                            }

                            return lista;
                        }

                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Returns the integer the service sends back, or -4 when there is no token, no Internet
        /// access, offline mode is set, the status is not a success or the call throws. A server
        /// reply of -4 therefore looks the same as a failure to the caller.
        /// </summary>
        public async Task<int> ActualizarToken()
        {
            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?dispositivo={0}&token={1}", "dispositivo", token);
                    Uri uri = new Uri(_constantesUrl.ActualizarToken + pars);

                    try
                    {

                        HttpResponseMessage response;

                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            string content = await response.Content.ReadAsStringAsync();
                            return JsonConvert.DeserializeObject<int>(content);
                        }
                        else
                        {
                            return -4;
                        }
                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                        return -4;
                    }
                }
            }

            return -4;
        }

        /// <summary>
        /// Replies are parsed straight into the model type, with no DTO or mapper; null means the
        /// request was skipped or failed.
        /// </summary>
        public async Task<List<Models.Literales.Literal>> RecuperarLiterales(string currentDate)
        {
            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    Uri uri;

                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?token={0}&ultimaActualizacion={1}", token, currentDate);
                    uri = new Uri(_constantesUrl.RecuperarLiterales + pars);


                    try
                    {

                        HttpResponseMessage response;

                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            List<Models.Literales.Literal> listaLiterales = JsonConvert.DeserializeObject<List<Models.Literales.Literal>>(await response.Content.ReadAsStringAsync());
                            List<Models.Literales.Literal> lista = new List<Models.Literales.Literal>();

                            // Copies the references into a new list, so the returned items are the
                            // same objects that were just deserialized.
                            foreach (Models.Literales.Literal item in listaLiterales)
                            {
                                lista.Add(item);
                            }

                            return lista;
                        }

                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                    }

                }
            }

            return null;

        }

        /// <summary>
        /// Null means the request was skipped or failed; a success status always yields a new empty
        /// list, whatever the reply contains.
        /// </summary>
        public async Task<List<Categorias>> RecuperarCategorias(string currentDate)
        {
            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    Uri uri;

                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?token={0}&ultimaActualizacion={1}", token, currentDate);
                    uri = new Uri(_constantesUrl.RecuperarCategorias + pars);


                    try
                    {
                        HttpResponseMessage response;

                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            List<CategoriasDTO> dtoLista = JsonConvert.DeserializeObject<List<CategoriasDTO>>(await response.Content.ReadAsStringAsync());

                            return new List<Categorias>();
                        }

                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "", false, true, null);
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// Fetches service parameters for one sports discipline. Returns null when skipped, when
        /// the status is not a success, or when the reply lacks the expected field; otherwise it
        /// returns the mapped list.
        /// </summary>
        public async Task<List<ParametrosServicio>> RecuperarParametrosServicio(string currentDate, int idDisciplina)
        {
            List<ParametrosServicio> newLista = null;

            //Comprobamos si hay token
            string token = Preferences.Get("oauth_token", string.Empty);
            if (!string.IsNullOrEmpty(token))
            {
                //Comprobamos si hay red
                NetworkAccess accessType = Connectivity.NetworkAccess;
                _offlineMode = Preferences.Get("offlineMode", false);
                if (accessType == NetworkAccess.Internet && !_offlineMode)
                {
                    //Preparamos los parámetros asociados a la petición. 
                    string pars = string.Format("?token={0}&idDisciplinaDeportiva={1}" , token, idDisciplina);
                    Uri uri = new Uri(_constantesUrl.RecuperarParametrosServicio + pars);

                    try
                    {
                        // Reports the endpoint address with a null exception before the request is
                        // sent, so each call leaves a trace through the notifier.
                        AuxTools.ErrMsgNotify(null, "Uri:" + _constantesUrl.RecuperarParametrosServicio, false, true, null);
                        HttpResponseMessage response;
                        response = await _client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            string content = await response.Content.ReadAsStringAsync();
                            // A cheap text test for the expected field before parsing. For
                            // example, a reply of "[]" lacks it, raises ArgumentException and ends
                            // with newLista still null.
                            if (!content.Contains("idServicioCliente"))
                            {
                                throw new ArgumentException("Sin datos para actualizar");
                            }
                            List<ParametrosServicioDTO> dtoList = JsonConvert.DeserializeObject<List<ParametrosServicioDTO>>(content);
                            // The list is created before mapping, so if a mapper call throws
                            // partway, the catch falls through and the method returns the models
                            // mapped so far.
                            newLista = new List<ParametrosServicio>();

                            foreach (ParametrosServicioDTO dto in dtoList)
                            {
                                ParametrosServicio modelo = ParametrosServicioMapper.MapToModel(dto);
                                newLista.Add(modelo);
                            }
                        }
                    }
                    catch(ArgumentException ex)
                    {
                        AuxTools.ErrMsgNotify(null, "NordeZa.DeportesService.RecuperarParametrosServicio: " + ex.Message, false, true, null);
                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "NordeZa.DeportesService.RecuperarParametrosServicio", false, true, null);
                    }
                }
            }
            return newLista;
        }

    }

}
