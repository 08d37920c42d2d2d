using Xamarin.Essentials;

namespace NordeZa.Utils
{
    public class ConstantsUrl
    {
        /// <summary>
        /// This is read only in the constructor, so admin URLs keep the prefix stored at
        /// construction time even if InicializarUrls runs after that preference changes.
        /// </summary>
        private string raizAdmin;
        /// <summary>
        /// raizMedia and raizSports are re-read on every InicializarUrls call, so calling it again
        /// after the stored environment changes refreshes the media and sports URLs but not the
        /// admin ones.
        /// </summary>
        private string raizMedia;
        private string raizSports;

        /// <summary>
        /// These fields are complete URLs with a fixed host prefix, unlike the properties below.
        /// Neither the constructor nor InicializarUrls touches them, and as public fields any
        /// caller can overwrite them.
        /// </summary>
        public string RecuperarProyectos = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarProyectos";
        /// <summary>
        /// The path here is recuperSecciones, which differs from the field name, so text searches
        /// need the exact path.
        /// </summary>
        public string RecuperarSecciones = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperSecciones";
        /// <summary>
        /// The field name and the service path differ (TiposEstudios versus tiposEvento), so
        /// searching by one won't find the other.
        /// </summary>
        public string RecuperarTiposEstudios = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarTiposEvento";
        public string RecuperarCampoTiposEstudios = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarCampoTiposEvento";
        public string RecuperarValorCampoTiposEstudios = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.RecuperarValorCampoTiposEventos";
        public string RecuperarPanelesInfraestructuras = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarPanelesInfraestructuras";
        public string RecuperarBloquesInfraestructuras = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarBloquesInfraestructuras";
        public string RecuperarBotonesInfraestructuras = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarBotonesInfraestructuras";
        public string RecuperarInspeccionesInfraestructuras = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarInspeccionesInfraestructuras";
        public string RecuperarAccionesInfraestructuras = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarAccionesInfraestructuras";
        public string RecuperarPanelesInspecciones = "https://mmdevel.apphost.example/API/ws_dorbenixDispositivos.recuperarPanelesInspecciones";

        /// <summary>
        /// Each new instance reads Preferences and writes a debug line, so repeated construction
        /// repeats both.
        /// </summary>
        public ConstantsUrl()
        {
            // The key is the literal text of Constants.keyEntornoAdmin; when nothing is stored,
            // the prefix "amdevel" is used.
            raizAdmin = Preferences.Get("EntornoAdmin", "amdevel");
            // This URL is built here rather than in InicializarUrls, so the user check URL exists
            // as soon as the object does, before any other property is set.
            ComprobarUsuario = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.comprobarUsuario";

            // Passing a null exception makes ErrMsgNotify write an APPINFO debug line holding the
            // environment description, or "-" when none is stored. Because no service is passed
            // and the notify flag keeps its default, nothing is uploaded and no alert is shown.
            AuxTools.ErrMsgNotify(null, "NordeZa.ConstantsUrl.ConstantsUrl => " + Preferences.Get("DescripcionEntorno", "-"));
        }

        /// <summary>
        /// These auto-properties are null until InicializarUrls assigns them; only ComprobarUsuario
        /// is set earlier, in the constructor.
        /// </summary>
        public string RecuperarDisciplinasDeportivas { get; set; }
        public string RecuperarCliente { get; set; }
        public string RecuperarSubCliente { get; set; }
        public string RecuperarUsuario { get; set; }
        public string RecuperarCategoriasDeportivas { get; set; }
        public string RecuperarDemarcaciones { get; set; }
        public string EditarUsuario { get; set; }
        public string RecuperarJugadores { get; set; }
        public string RecuperarJugadoresLista { get; set; }
        public string RecuperarPersonas { get; set; }
        public string EditarJugadores { get; set; }
        public string EditarJugadoresLista { get; set; }
        public string EditarPersonas { get; set; }
        public string RecuperarEquipos { get; set; }
        public string RecuperarEquiposJugadores { get; set; }
        public string RecuperarEntidades { get; set; }
        public string EditarEntidades { get; set; }
        public string RecuperarEquiposClubes { get; set; }
        public string RecuperarJugadoresClubes { get; set; }
        public string RecuperarEvento { get; set; }
        public string CrearDispositivo { get; set; }
        /// <summary>
        /// This holds the error-log upload endpoint; its service path is editarLogDispositivos,
        /// which does not match the property name.
        /// </summary>
        public string LogErroresDorbenix { get; set; }
        public string RecuperarTiposListasJugadores { get; set; }
        public string EditarEvento { get; set; }
        public string EditarEquipo { get; set; }
        public string PruebaFicheros { get; set; }
        public string RecuperarBotoneras { get; set; }
        public string RecuperarPaneles { get; set; }
        public string RecuperarBloques { get; set; }
        public string RecuperarBloquesPanel { get; set; }
        public string RecuperarBotones { get; set; }
        /// <summary>
        /// InicializarUrls never assigns this property, so a value a caller sets through the public
        /// setter survives re-initialization.
        /// </summary>
        public string ComprobarUsuario { get; set; }
        public string EditarBotoneras { get; set; }
        public string EditarPaneles { get; set; }
        public string EditarBloques { get; set; }
        public string EditarBloquesPanel { get; set; }
        public string EditarBotones { get; set; }
        public string RecuperarRolesPersonas { get; set; }
        /// <summary>
        /// ActualizarToken and CrearDispositivo are admin-prefix URLs assigned only in
        /// InicializarUrls, so code that reads them before that call gets null.
        /// </summary>
        public string ActualizarToken { get; set; }
        public string RecuperarPaneleBotonera { get; set; }
        public string EditarPaneleBotonera { get; set; }
        public string RecuperarModosBoton { get; set; }
        public string EditarModosBoton { get; set; }
        public string RecuperarNacionalidadesJugador { get; set; }
        public string EditarNacionalidadesJugador { get; set; }
        public string RecuperarPaises { get; set; }
        public string RecuperarIdiomas { get; set; }
        public string EditarEquiposJugadores { get; set; }
        public string EditarListaJugadoresEvento { get; set; }
        public string RecuperarNacionalidadesPersona { get; set; }
        public string EditarNacionalidadesPersona { get; set; }
        public string RecuperarConceptos { get; set; }
        public string EditarConceptos { get; set; }
        public string EditarAnalisisDeportes { get; set; }
        public string EditarAccionDeporte { get; set; }
        public string EditarJugadoresAccion { get; set; }
        public string EditarCategoriasAccion { get; set; }
        public string EditarListasJugadoresEquipo { get; set; }
        public string RecuperarLiterales { get; set; }
        public string RecuperarCategorias { get; set; }
        public string RecuperarCompeticiones { get; set; }
        public string EditarInforme { get; set; }
        public string EditarInformeDiapos { get; set; }
        public string VerificarBloqueoCompeticiones { get; set; }
        public string RecuperarModalidades { get; set; }
        public string RecuperarTiposCompeticiones { get; set; }
        public string RecuperarParametrosServicio { get; set; }

        /// <summary>
        /// Call this after construction and before reading any property other than
        /// ComprobarUsuario. It can run again, and each run reassigns every URL it sets,
        /// overwriting any value a caller stored in those properties.
        /// </summary>
        public void InicializarUrls()
        {
            // When nothing is stored, the defaults are "mmdevel" for media and "smdevel" for
            // sports; the keys match Constants.keyEntornoMedia and Constants.keyEntornoSports.
            raizMedia = Preferences.Get("EntornoMedia", "mmdevel");
            raizSports = Preferences.Get("EntornoSports", "smdevel");

            // The admin prefix covers the token, device, user and error-log endpoints, plus shared
            // lists such as categories, countries, languages, literals, roles and parameters.
            ActualizarToken = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.actualizarToken";
            CrearDispositivo = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.crearDispositivo";
            // Properties on the raizMedia host are mixed into this alphabetical list. The prefix
            // used on each line, not the property name, decides which environment a URL targets.
            EditarAccionDeporte = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarAccionDeporte";
            EditarAnalisisDeportes = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarAnalisisDeportes";
            EditarBloques = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarBloques";
            EditarBloquesPanel = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarBloquesPanel";
            EditarBotoneras = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarBotoneras";
            EditarBotones = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarBotones";
            EditarCategoriasAccion = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarCategoriasAccion";
            EditarConceptos = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarConceptos";
            // raizSports hosts the Jugadores, Equipos, Entidades, Personas, Evento, Competiciones
            // and Modalidades endpoints, among others.
            EditarEntidades = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarEntidades";
            EditarEquipo = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarEquipo";
            EditarEquiposJugadores = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarEquiposJugadores";
            EditarEvento = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarEvento";
            // The property name and the service path differ here: EditarInforme calls
            // editarInformeDeporte and EditarInformeDiapos calls editarDiapoDeporte.
            EditarInforme = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarInformeDeporte";
            EditarInformeDiapos = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarDiapoDeporte";
            EditarJugadores = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarJugadores";
            EditarJugadoresAccion = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarJugadoresAccion";
            EditarJugadoresLista = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarJugadoresLista";
            EditarListaJugadoresEvento = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarListaJugadoresEvento";
            EditarListasJugadoresEquipo = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarListasJugadoresEquipo";
            EditarModosBoton = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarModosBoton";
            EditarNacionalidadesJugador = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarNacionalidadesJugador";
            EditarNacionalidadesPersona = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarNacionalidadesPersona";
            EditarPaneleBotonera = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarPaneleBotonera";
            EditarPaneles = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.editarPaneles";
            EditarPersonas = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.editarPersonas";
            // EditarUsuario goes to the admin host, while the other Editar properties around it
            // use the media or sports prefix.
            EditarUsuario = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.editarUsuario";
            LogErroresDorbenix = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.editarLogDispositivos";
            PruebaFicheros = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.pruebaFicheros";
            RecuperarBloques = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarBloques";
            RecuperarBloquesPanel = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarBloquesPanel";
            RecuperarBotoneras = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarBotoneras";
            RecuperarBotones = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarBotones";
            // RecuperarCategorias uses the admin prefix while RecuperarCategoriasDeportivas uses
            // the sports prefix, despite their similar names.
            RecuperarCategorias = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarCategorias";
            RecuperarCategoriasDeportivas = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarCategoriasDeportivas";
            RecuperarCliente = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarCliente";
            RecuperarCompeticiones = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarCompeticiones";
            RecuperarConceptos = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarConceptos";
            RecuperarDemarcaciones = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarDemarcaciones";
            // RecuperarDisciplinasDeportivas calls the recuperarDeportes path, a name that doesn't
            // match the property.
            RecuperarDisciplinasDeportivas = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarDeportes";
            RecuperarEntidades = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarEntidades";
            RecuperarEquipos = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarEquipos";
            RecuperarEquiposClubes = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarEquiposClubes";
            RecuperarEquiposJugadores = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarEquiposJugadores";
            RecuperarEvento = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarEvento";
            RecuperarIdiomas = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarIdiomas";
            RecuperarJugadores = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarJugadores";
            RecuperarJugadoresClubes = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarJugadoresClubes";
            RecuperarJugadoresLista = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarJugadoresLista";
            RecuperarLiterales = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarLiterales";
            RecuperarModalidades = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarModalidades";
            RecuperarModosBoton = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarModosBoton";
            RecuperarNacionalidadesJugador = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarNacionalidadesJugador";
            RecuperarNacionalidadesPersona = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarNacionalidadesPersona";
            RecuperarPaises = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarPaises";
            RecuperarPaneleBotonera = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarPaneleBotonera";
            RecuperarPaneles = "https://" + raizMedia + ".apphost.example/API/ws_dorbenixDispositivos.recuperarPaneles";
            RecuperarParametrosServicio = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarParametrosServicio";
            RecuperarPersonas = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarPersonas";
            RecuperarRolesPersonas = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarRolesPersonas";
            RecuperarSubCliente = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarSubCliente";
            // The path is singular (recuperarTiposCompeticion) although the property name is
            // plural.
            RecuperarTiposCompeticiones = "https://" + raizSports + ".apphost.example/API/ws_dorbenixDispositivos.recuperarTiposCompeticion";
            RecuperarTiposListasJugadores = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarTiposListasJugadores";
            RecuperarUsuario = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.recuperarUsuario";
            // VerificarBloqueoCompeticiones calls bloquearCompeticiones on the admin host, a path
            // that doesn't share the property's name.
            VerificarBloqueoCompeticiones = "https://" + raizAdmin + ".apphost.example/API/ws_dorbenixDispositivos.bloquearCompeticiones";
        }
    }
}
