/*
 * Holds one slide as a notifying data object that sqlite-net stores as a row of the Diapos table
 * and Newtonsoft.Json can serialize. Each property wraps a private field. Its setter compares the
 * incoming value with the stored one and returns early on a match; otherwise it stores the value
 * and calls OnPropertyChanged with the property's name. Attributes decide where each value lives:
 * Column fixes the stored column name, Ignore keeps a property out of the table, and JsonIgnore
 * also keeps it out of JSON, leaving some members as runtime-only state. Copy builds a new
 * instance from current values with replaced identifiers, and IsVideoDiapo classifies the slide
 * from four sources.
 */
using System;
using NordeZa;
using NordeZa.Enums;
using NordeZa.Utils;
using Newtonsoft.Json;
using SQLite;

namespace NordeZa.Models.Diapos
{
    /// <summary>
    /// Stored column names come from the Column attributes, not from the C# property names, so
    /// renaming a property leaves its column unchanged. The exceptions are Capitulo, which has no
    /// Column attribute and maps under its own name, and the members marked Ignore, which get no
    /// column at all. Editing a Column string makes sqlite-net read and write a different column
    /// from the one that rows already saved were written to.
    /// </summary>
    [Table("Diapos")]
    public class Diapo :  Base.Entity
    {
        private string _idDiapoCliente;

        /// <summary>
        /// Primary key of the row, held as a string rather than the int IdDiapo. sqlite-net locates
        /// a row for update or delete by this value. It must therefore be set before the object is
        /// saved and must differ between slides, because a second insert with the same key breaks
        /// the primary-key constraint.
        /// </summary>
        [PrimaryKey, NotNull] [Column("idDiapoCliente")]
        public string IdDiapoCliente
        {
            get => _idDiapoCliente;
            set
            {
                // The static String.Equals is an ordinal, case-sensitive comparison that accepts
                // null on either side. Assigning null to an unset field returns early with no
                // notification, and assigning "A1" over "A1" also returns early, but "A1" over
                // "a1" counts as a change and notifies. The same rule holds in every string setter
                // in this class.
                if (String.Equals(_idDiapoCliente, value)) return;
                _idDiapoCliente = value;
                // The notification is raised only after the field has been updated, so a handler
                // that reads IdDiapoCliente while handling it already sees the new value.
                OnPropertyChanged(nameof(IdDiapoCliente));
            }
        }

        private int _idDiapo;

        /// <summary>
        /// A separate integer identifier stored beside the string key. It is not the primary key
        /// and carries no unique constraint, so several rows may hold the same value; Copy sets it
        /// to -1 on the copy.
        /// </summary>
        [NotNull] [Column("idDiapo")]
        public int IdDiapo
        {
            get => _idDiapo;
            set
            {
                if (_idDiapo == value) return;
                _idDiapo = value;
                OnPropertyChanged(nameof(IdDiapo));
            }
        }

        private string _idInformeCliente;

        /// <summary>
        /// NotNull adds a NOT NULL constraint, so sqlite-net rejects an insert or update of this
        /// row while IdInformeCliente is null. On the int properties the same attribute only shapes
        /// the schema, since an int can never be null and defaults to 0.
        /// </summary>
        [NotNull] [Column("idInformeCliente")]
        public string IdInformeCliente
        {
            get => _idInformeCliente;
            set
            {
                if (String.Equals(_idInformeCliente, value)) return;
                _idInformeCliente = value;
                OnPropertyChanged(nameof(IdInformeCliente));
            }
        }

        private int _idInforme;

        [NotNull] [Column("idInforme")]
        public int IdInforme
        {
            get => _idInforme;
            set
            {
                if (_idInforme == value) return;
                _idInforme = value;
                OnPropertyChanged(nameof(IdInforme));
            }
        }

        private int _idGrupo;

        [NotNull] [Column("idGrupo")]
        public int IdGrupo
        {
            get => _idGrupo;
            set
            {
                if (_idGrupo == value) return;
                _idGrupo = value;
                OnPropertyChanged(nameof(IdGrupo));
            }
        }

        private int _idCliente;

        [NotNull] [Column("idCliente")]
        public int IdCliente
        {
            get => _idCliente;
            set
            {
                if (_idCliente == value) return;
                _idCliente = value;
                OnPropertyChanged(nameof(IdCliente));
            }
        }

        private int _idSubCliente;

        /// <summary>
        /// There is no NotNull here, yet this property still never writes null, because an unset
        /// int is saved as 0; within this class a stored 0 cannot be told apart from a value that
        /// was never assigned.
        /// </summary>
        [Column("idSubCliente")]
        public int IdSubCliente
        {
            get => _idSubCliente;
            set
            {
                if (_idSubCliente == value) return;
                _idSubCliente = value;
                OnPropertyChanged(nameof(IdSubCliente));
            }
        }

        private int _idServicio;

        [NotNull] [Column("idServicio")]
        public int IdServicio
        {
            get => _idServicio;
            set
            {
                if (_idServicio == value) return;
                _idServicio = value;
                OnPropertyChanged(nameof(IdServicio));
            }
        }

        private int _idDisciplinaDeportiva;

        [NotNull] [Column("idDisciplinaDeportiva")]
        public int IdDisciplinaDeportiva
        {
            get => _idDisciplinaDeportiva;
            set
            {
                if (_idDisciplinaDeportiva == value) return;
                _idDisciplinaDeportiva = value;
                OnPropertyChanged(nameof(IdDisciplinaDeportiva));
            }
        }

        private int _idUsuario;

        [NotNull] [Column("idUsuario")]
        public int IdUsuario
        {
            get => _idUsuario;
            set
            {
                if (_idUsuario == value) return;
                _idUsuario = value;
                OnPropertyChanged(nameof(IdUsuario));
            }
        }

        private string _idEquipoCliente;

        /// <summary>
        /// IdEquipoCliente and IdEquipo are independent columns, like the other pairs of a string
        /// ...Cliente identifier and an int identifier (informe, jugador, accion, boton, persona
        /// and the slide itself). Setting one never updates the other, so code that changes one
        /// must also set its partner if both are to agree.
        /// </summary>
        [Column("idEquipoCliente")]
        public string IdEquipoCliente
        {
            get => _idEquipoCliente;
            set
            {
                if (String.Equals(_idEquipoCliente, value)) return;
                _idEquipoCliente = value;
                OnPropertyChanged(nameof(IdEquipoCliente));
            }
        }

        private int _idEquipo;

        [Column("idEquipo")]
        public int IdEquipo
        {
            get => _idEquipo;
            set
            {
                if (_idEquipo == value) return;
                _idEquipo = value;
                OnPropertyChanged(nameof(IdEquipo));
            }
        }


        private string _idListasJugadoresEquipo;

        /// <summary>
        /// Ignore makes sqlite-net skip this property, so the Column name beside it is not used and
        /// the value is neither stored nor restored. JsonIgnore also keeps it out of JSON, so the
        /// value lives only in memory, although Copy still carries it over to the copy.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        [Column("idListasJugadoresEquipo")]
        public string IdListasJugadoresEquipo
        {
            get => _idListasJugadoresEquipo;
            set
            {
                if (String.Equals(_idListasJugadoresEquipo, value)) return;
                _idListasJugadoresEquipo = value;
                OnPropertyChanged(nameof(IdListasJugadoresEquipo));
            }
        }

        private string _idJugadorCliente;

        [Column("idJugadorCliente")]
        public string IdJugadorCliente
        {
            get => _idJugadorCliente;
            set
            {
                if (String.Equals(_idJugadorCliente, value)) return;
                _idJugadorCliente = value;
                OnPropertyChanged(nameof(IdJugadorCliente));
            }
        }

        private int _idJugador;

        [Column("idJugador")]
        public int IdJugador
        {
            get => _idJugador;
            set
            {
                if (_idJugador == value) return;
                _idJugador = value;
                OnPropertyChanged(nameof(IdJugador));
            }
        }

        private string _idAccionCliente;

        [Column("idAccionCliente")]
        public string IdAccionCliente
        {
            get => _idAccionCliente;
            set
            {
                if (String.Equals(_idAccionCliente, value)) return;
                _idAccionCliente = value;
                OnPropertyChanged(nameof(IdAccionCliente));
            }
        }

        private int _idAccion;

        [Column("idAccion")]
        public int IdAccion
        {
            get => _idAccion;
            set
            {
                if (_idAccion == value) return;
                _idAccion = value;
                OnPropertyChanged(nameof(IdAccion));
            }
        }

        private string _notas;

        [Column("notas")]
        public string Notas
        {
            get => _notas;
            set
            {
                if (String.Equals(_notas, value)) return;
                _notas = value;
                OnPropertyChanged(nameof(Notas));
            }
        }

        private int _orden;

        /// <summary>
        /// Orden and OrdenCreacion are plain independent integers, and nothing here renumbers other
        /// slides when one of them changes. Copy gives the copy the same Orden as its source, so
        /// two slides share a position until a caller reassigns it.
        /// </summary>
        [Column("orden")]
        public int Orden
        {
            get => _orden;
            set
            {
                if (_orden == value) return;
                _orden = value;
                OnPropertyChanged(nameof(Orden));
            }
        }

        private int _ordenCreacion;

        [Column("ordenCreacion")]
        public int OrdenCreacion
        {
            get => _ordenCreacion;
            set
            {
                if (_ordenCreacion == value) return;
                _ordenCreacion = value;
                OnPropertyChanged(nameof(OrdenCreacion));
            }
        }

        private string _idBotonCliente;

        [Column("idBotonCliente")]
        public string IdBotonCliente
        {
            get => _idBotonCliente;
            set
            {
                if (String.Equals(_idBotonCliente, value)) return;
                _idBotonCliente = value;
                OnPropertyChanged(nameof(IdBotonCliente));
            }
        }

        private int _idBoton;

        [Column("idBoton")]
        public int IdBoton
        {
            get => _idBoton;
            set
            {
                if (_idBoton == value) return;
                _idBoton = value;
                OnPropertyChanged(nameof(IdBoton));
            }
        }

        private bool _favorito;

        [Column("favorito")]
        public bool Favorito
        {
            get => _favorito;
            set
            {
                if (_favorito == value) return;
                _favorito = value;
                OnPropertyChanged(nameof(Favorito));
            }
        }

        private string _url;

        [Column("url")]
        public string Url
        {
            get => _url;
            set
            {
                if (String.Equals(_url, value)) return;
                _url = value;
                OnPropertyChanged(nameof(Url));
            }
        }


        private string _frame;

        [Column("frame")]
        public string Frame
        {
            get => _frame;
            set
            {
                if (String.Equals(_frame, value)) return;
                _frame = value;
                OnPropertyChanged(nameof(Frame));
            }
        }


        private string _imagen;

        /// <summary>
        /// Imagen to Imagen4 are stored columns, while the lowercase image to image4 further down
        /// are marked Ignore. The two groups are separate fields, and setting one never changes the
        /// other.
        /// </summary>
        [Column("imagen")]
        public string Imagen
        {
            get => _imagen;
            set
            {
                if (String.Equals(_imagen, value)) return;
                _imagen = value;
                OnPropertyChanged(nameof(Imagen));
            }
        }


        private string _imagen2;

        [Column("imagen2")]
        public string Imagen2
        {
            get => _imagen2;
            set
            {
                if (String.Equals(_imagen2, value)) return;
                _imagen2 = value;
                OnPropertyChanged(nameof(Imagen2));
            }
        }

        private string _imagen3;

        [Column("imagen3")]
        public string Imagen3
        {
            get => _imagen3;
            set
            {
                if (String.Equals(_imagen3, value)) return;
                _imagen3 = value;
                OnPropertyChanged(nameof(Imagen3));
            }
        }

        private string _imagen4;

        [Column("imagen4")]
        public string Imagen4
        {
            get => _imagen4;
            set
            {
                if (String.Equals(_imagen4, value)) return;
                _imagen4 = value;
                OnPropertyChanged(nameof(Imagen4));
            }
        }

        private string _image;

        /// <summary>
        /// Ignore without JsonIgnore leaves image out of the SQLite table but still lets
        /// Newtonsoft.Json write and read it. A value set here therefore survives a JSON round
        /// trip, yet comes back null when the slide is reloaded from the database. The same applies
        /// to image2 through image4.
        /// </summary>
        [Ignore]
        public string image
        {
            get => _image;
            set
            {
                if (String.Equals(_image, value)) return;
                _image = value;
                OnPropertyChanged(nameof(image));
            }
        }

        private string _image2;

        [Ignore]
        public string image2
        {
            get => _image2;
            set
            {
                if (String.Equals(_image2, value)) return;
                _image2 = value;
                OnPropertyChanged(nameof(image2));
            }
        }

        private string _image3;

        [Ignore]
        public string image3
        {
            get => _image3;
            set
            {
                if (String.Equals(_image3, value)) return;
                _image3 = value;
                OnPropertyChanged(nameof(image3));
            }
        }

        private string _image4;

        [Ignore]
        public string image4
        {
            get => _image4;
            set
            {
                if (String.Equals(_image4, value)) return;
                _image4 = value;
                OnPropertyChanged(nameof(image4));
            }
        }

        private string _jsonAtributos;

        /// <summary>
        /// JsonAtributos, JsonZoom, IdsCanvas and JsonCanvas are kept as opaque strings, and this
        /// class never parses them. The setters compare text, not content, so JSON that differs
        /// only in spacing or key order still counts as a change and raises a notification.
        /// </summary>
        [Column("jsonAtributos")]
        public string JsonAtributos
        {
            get => _jsonAtributos;
            set
            {
                if (String.Equals(_jsonAtributos, value)) return;
                _jsonAtributos = value;
                OnPropertyChanged(nameof(JsonAtributos));
            }
        }

        private string _jsonZoom;

        [Column("jsonZoom")]
        public string JsonZoom
        {
            get => _jsonZoom;
            set
            {
                if (String.Equals(_jsonZoom, value)) return;
                _jsonZoom = value;
                OnPropertyChanged(nameof(JsonZoom));
            }
        }

        private string _idsCanvas;

        [Column("idsCanvas")]
        public string IdsCanvas
        {
            get => _idsCanvas;
            set
            {
                if (String.Equals(_idsCanvas, value)) return;
                _idsCanvas = value;
                OnPropertyChanged(nameof(IdsCanvas));
            }
        }

        private string _jsonCanvas;

        [Column("jsonCanvas")]
        public string JsonCanvas
        {
            get => _jsonCanvas;
            set
            {
                if (String.Equals(_jsonCanvas, value)) return;
                _jsonCanvas = value;
                OnPropertyChanged(nameof(JsonCanvas));
            }
        }

        private string _fecha;

        /// <summary>
        /// Fecha and Hora are stored as text rather than as date or time types, so this class
        /// applies no format and no validation. Sorting on these columns in SQLite orders them as
        /// strings, not as dates.
        /// </summary>
        [Column("fecha")]
        public string Fecha
        {
            get => _fecha;
            set
            {
                if (String.Equals(_fecha, value)) return;
                _fecha = value;
                OnPropertyChanged(nameof(Fecha));
            }
        }

        private string _hora;

        [Column("hora")]
        public string Hora
        {
            get => _hora;
            set
            {
                if (String.Equals(_hora, value)) return;
                _hora = value;
                OnPropertyChanged(nameof(Hora));
            }
        }

        private double _tiempo;

        /// <summary>
        /// Tiempo, TiempoFin and their milis counterparts are four separate doubles, with no rule
        /// tying a start to its end or one unit to the other. With the setter's == test, NaN never
        /// equals itself, so assigning NaN notifies on every assignment. By contrast, 0.0 and -0.0
        /// compare equal, so assigning the second after the first returns early.
        /// </summary>
        [Column("tiempo")]
        public double Tiempo
        {
            get => _tiempo;
            set
            {
                if (_tiempo == value) return;
                _tiempo = value;
                OnPropertyChanged(nameof(Tiempo));
            }
        }

        private double _tiempoFin;

        [Column("tiempoFin")]
        public double TiempoFin
        {
            get => _tiempoFin;
            set
            {
                if (_tiempoFin == value) return;
                _tiempoFin = value;
                OnPropertyChanged(nameof(TiempoFin));
            }
        }

        private double _tiempomilis;

        [Column("tiempomilis")]
        public double Tiempomilis
        {
            get => _tiempomilis;
            set
            {
                if (_tiempomilis == value) return;
                _tiempomilis = value;
                OnPropertyChanged(nameof(Tiempomilis));
            }
        }

        private double _tiempomilisFin;

        [Column("tiempomilisFin")]
        public double TiempomilisFin
        {
            get => _tiempomilisFin;
            set
            {
                if (_tiempomilisFin == value) return;
                _tiempomilisFin = value;
                OnPropertyChanged(nameof(TiempomilisFin));
            }
        }

        private string _segundosAntes;

        /// <summary>
        /// Stored as a string although named for seconds, so the setter compares text. Changing "5"
        /// to "5.0" raises a notification even though both read as the same number, and nothing
        /// here checks that the text parses as a number. SegundosDespues follows the same rule.
        /// </summary>
        [Column("segundosAntes")]
        public string SegundosAntes
        {
            get => _segundosAntes;
            set
            {
                if (String.Equals(_segundosAntes, value)) return;
                _segundosAntes = value;
                OnPropertyChanged(nameof(SegundosAntes));
            }
        }

        private string _segundosDespues;

        [Column("segundosDespues")]
        public string SegundosDespues
        {
            get => _segundosDespues;
            set
            {
                if (String.Equals(_segundosDespues, value)) return;
                _segundosDespues = value;
                OnPropertyChanged(nameof(SegundosDespues));
            }
        }

        private string _idUsuarioArchivada;

        [Column("idUsuarioArchivada")]
        public string IdUsuarioArchivada
        {
            get => _idUsuarioArchivada;
            set
            {
                if (String.Equals(_idUsuarioArchivada, value)) return;
                _idUsuarioArchivada = value;
                OnPropertyChanged(nameof(IdUsuarioArchivada));
            }
        }

        private bool _mostrarImagenFondo;

        /// <summary>
        /// MostrarImagenFondo and ArchivoImagenFondo are independent columns. The flag can be true
        /// with no file name set, and clearing the flag leaves the file name stored.
        /// </summary>
        [Column("mostrarImagenFondo")]
        public bool MostrarImagenFondo
        {
            get => _mostrarImagenFondo;
            set
            {
                if (_mostrarImagenFondo == value) return;
                _mostrarImagenFondo = value;
                OnPropertyChanged(nameof(MostrarImagenFondo));
            }
        }

        private string _archivoImagenFondo;

        [Column("archivoImagenFondo")]
        public string ArchivoImagenFondo
        {
            get => _archivoImagenFondo;
            set
            {
                if (String.Equals(_archivoImagenFondo, value)) return;
                _archivoImagenFondo = value;
                OnPropertyChanged(nameof(ArchivoImagenFondo));
            }
        }

        private double _duracionDiapo;

        /// <summary>
        /// NotNull here only adds the schema constraint, since a double always has a value; a
        /// duration that was never set is saved as 0.
        /// </summary>
        [NotNull]
        [Column("duracionDiapo")]
        public double DuracionDiapo
        {
            get => _duracionDiapo;
            set
            {
                if (_duracionDiapo == value) return;
                _duracionDiapo = value;
                OnPropertyChanged(nameof(DuracionDiapo));
            }
        }

        private bool _mostrarCuerpo;

        [Column("mostrarCuerpo")]
        public bool MostrarCuerpo
        {
            get => _mostrarCuerpo;
            set
            {
                if (_mostrarCuerpo == value) return;
                _mostrarCuerpo = value;
                OnPropertyChanged(nameof(MostrarCuerpo));
            }
        }

        private string _cuerpoRTB;

        /// <summary>
        /// CuerpoRTB, CapituloRTB, ObservacionRTB and TitularRTB are stored as whole text values,
        /// each beside a separate Mostrar... boolean column. Clearing a Mostrar flag leaves its
        /// text in place, and setting the text does not switch the flag on.
        /// </summary>
        [Column("cuerpoRTB")]
        public string CuerpoRTB
        {
            get => _cuerpoRTB;
            set
            {
                if (String.Equals(_cuerpoRTB, value)) return;
                _cuerpoRTB = value;
                OnPropertyChanged(nameof(CuerpoRTB));
            }
        }

        private TiposDiapositivas _tipoDiapo;

        /// <summary>
        /// Mapped to the column TipoDiapo, whose capitalization differs from the property name. The
        /// enum is compared with == in the setter and is one of the inputs that IsVideoDiapo reads.
        /// </summary>
        [Column("TipoDiapo")]
        public TiposDiapositivas tipoDiapo
        {
            get => _tipoDiapo;
            set
            {
                if (_tipoDiapo == value) return;
                _tipoDiapo = value;
                OnPropertyChanged(nameof(tipoDiapo));
            }
        }

        private bool _diapoCapitulo;

        /// <summary>
        /// DiapoCapitulo and the seven Diapo... flags after it are independent booleans. No setter
        /// clears the others or updates tipoDiapo, so several flags can be true at once and can
        /// disagree with tipoDiapo.
        /// </summary>
        [Column("diapoCapitulo")]
        public bool DiapoCapitulo
        {
            get => _diapoCapitulo;
            set
            {
                if (_diapoCapitulo == value) return;
                _diapoCapitulo = value;
                OnPropertyChanged(nameof(DiapoCapitulo));
            }
        }


        private bool _diapoTexto;

        [Column("diapoTexto")]
        public bool DiapoTexto
        {
            get => _diapoTexto;
            set
            {
                if (_diapoTexto == value) return;
                _diapoTexto = value;
                OnPropertyChanged(nameof(DiapoTexto));
            }
        }


        private bool _diapoImagen;

        [Column("diapoImagen")]
        public bool DiapoImagen
        {
            get => _diapoImagen;
            set
            {
                if (_diapoImagen == value) return;
                _diapoImagen = value;
                OnPropertyChanged(nameof(DiapoImagen));
            }
        }


        private bool _diapoVideo;

        [Column("diapoVideo")]
        public bool DiapoVideo
        {
            get => _diapoVideo;
            set
            {
                if (_diapoVideo == value) return;
                _diapoVideo = value;
                OnPropertyChanged(nameof(DiapoVideo));
            }
        }


        private bool _diapoEquipo;

        [Column("diapoEquipo")]
        public bool DiapoEquipo
        {
            get => _diapoEquipo;
            set
            {
                if (_diapoEquipo == value) return;
                _diapoEquipo = value;
                OnPropertyChanged(nameof(DiapoEquipo));
            }
        }


        private bool _diapoJugador;

        [Column("diapoJugador")]
        public bool DiapoJugador
        {
            get => _diapoJugador;
            set
            {
                if (_diapoJugador == value) return;
                _diapoJugador = value;
                OnPropertyChanged(nameof(DiapoJugador));
            }
        }


        private bool _diapoJuez;

        [Column("diapoJuez")]
        public bool DiapoJuez
        {
            get => _diapoJuez;
            set
            {
                if (_diapoJuez == value) return;
                _diapoJuez = value;
                OnPropertyChanged(nameof(DiapoJuez));
            }
        }


        private bool _diapoAccion;

        [Column("diapoAccion")]
        public bool DiapoAccion
        {
            get => _diapoAccion;
            set
            {
                if (_diapoAccion == value) return;
                _diapoAccion = value;
                OnPropertyChanged(nameof(DiapoAccion));
            }
        }


        private bool _mostrarCapitulo;

        [Column("mostrarCapitulo")]
        public bool MostrarCapitulo
        {
            get => _mostrarCapitulo;
            set
            {
                if (_mostrarCapitulo == value) return;
                _mostrarCapitulo = value;
                OnPropertyChanged(nameof(MostrarCapitulo));
            }
        }

        private string _capituloRTB;

        [Column("capituloRTB")]
        public string CapituloRTB
        {
            get => _capituloRTB;
            set
            {
                if (String.Equals(_capituloRTB, value)) return;
                _capituloRTB = value;
                OnPropertyChanged(nameof(CapituloRTB));
            }
        }

        private string _observacionRTB;

        [Column("observacionRTB")]
        public string ObservacionRTB
        {
            get => _observacionRTB;
            set
            {
                if (String.Equals(_observacionRTB, value)) return;
                _observacionRTB = value;
                OnPropertyChanged(nameof(ObservacionRTB));
            }
        }

        private string _idPersonaCliente;

        [Column("idPersonaCliente")]
        public string IdPersonaCliente
        {
            get => _idPersonaCliente;
            set
            {
                if (String.Equals(_idPersonaCliente, value)) return;
                _idPersonaCliente = value;
                OnPropertyChanged(nameof(IdPersonaCliente));
            }
        }

        private int _idPersonaRev;

        /// <summary>
        /// Reads and writes the column idPersona even though the property is named idPersona_rev,
        /// so any SQL written against the table must use idPersona.
        /// </summary>
        [Column("idPersona")]
        public int idPersona_rev
        {
            get => _idPersonaRev;
            set
            {
                if (_idPersonaRev == value) return;
                _idPersonaRev = value;
                OnPropertyChanged(nameof(idPersona_rev));
            }
        }

        private bool _mostrarJugadorAccion;

        [Column("mostrarJugadorAccion")]
        public bool MostrarJugadorAccion
        {
            get => _mostrarJugadorAccion;
            set
            {
                if (_mostrarJugadorAccion == value) return;
                _mostrarJugadorAccion = value;
                OnPropertyChanged(nameof(MostrarJugadorAccion));
            }
        }

        private bool _verJugadorAccionInferior;

        [Column("verJugadorAccionInferior")]
        public bool VerJugadorAccionInferior
        {
            get => _verJugadorAccionInferior;
            set
            {
                if (_verJugadorAccionInferior == value) return;
                _verJugadorAccionInferior = value;
                OnPropertyChanged(nameof(VerJugadorAccionInferior));
            }
        }

        private bool _mostrarEscudoDiapo;

        [Column("mostrarEscudoDiapo")]
        public bool MostrarEscudoDiapo
        {
            get => _mostrarEscudoDiapo;
            set
            {
                if (_mostrarEscudoDiapo == value) return;
                _mostrarEscudoDiapo = value;
                OnPropertyChanged(nameof(MostrarEscudoDiapo));
            }
        }

        private bool _mostrarNotaComoObservacion;

        [Column("mostrarNotaComoObservacion")]
        public bool MostrarNotaComoObservacion
        {
            get => _mostrarNotaComoObservacion;
            set
            {
                if (_mostrarNotaComoObservacion == value) return;
                _mostrarNotaComoObservacion = value;
                OnPropertyChanged(nameof(MostrarNotaComoObservacion));
            }
        }

        private bool _mostrarTiempoAccion;

        [Column("mostrarTiempoAccion")]
        public bool MostrarTiempoAccion
        {
            get => _mostrarTiempoAccion;
            set
            {
                if (_mostrarTiempoAccion == value) return;
                _mostrarTiempoAccion = value;
                OnPropertyChanged(nameof(MostrarTiempoAccion));
            }
        }

        private string _titularRTB;

        [Column("titularRTB")]
        public string TitularRTB
        {
            get => _titularRTB;
            set
            {
                if (String.Equals(_titularRTB, value)) return;
                _titularRTB = value;
                OnPropertyChanged(nameof(TitularRTB));
            }
        }

        private bool _mostrarTitular;

        [Column("mostrarTitular")]
        public bool MostrarTitular
        {
            get => _mostrarTitular;
            set
            {
                if (_mostrarTitular == value) return;
                _mostrarTitular = value;
                OnPropertyChanged(nameof(MostrarTitular));
            }
        }

        private bool _mostrarNumDiapo;

        [Column("mostrarNumDiapo")]
        public bool MostrarNumDiapo
        {
            get => _mostrarNumDiapo;
            set
            {
                if (_mostrarNumDiapo == value) return;
                _mostrarNumDiapo = value;
                OnPropertyChanged(nameof(MostrarNumDiapo));
            }
        }

        private bool _mostrarObservacion;

        [Column("mostrarObservacion")]
        public bool MostrarObservacion
        {
            get => _mostrarObservacion;
            set
            {
                if (_mostrarObservacion == value) return;
                _mostrarObservacion = value;
                OnPropertyChanged(nameof(MostrarObservacion));
            }
        }

        private bool _ocultarVacios;

        [Column("ocultarVacios")]
        public bool OcultarVacios
        {
            get => _ocultarVacios;
            set
            {
                if (_ocultarVacios == value) return;
                _ocultarVacios = value;
                OnPropertyChanged(nameof(OcultarVacios));
            }
        }

        private bool _seleccionada;

        /// <summary>
        /// A stored selection flag that is saved with the row, and Copy passes it on to the copy.
        /// </summary>
        [Column("seleccionada")]
        public bool Seleccionada
        {
            get => _seleccionada;
            set
            {
                if (_seleccionada == value) return;
                _seleccionada = value;
                OnPropertyChanged(nameof(Seleccionada));
            }
        }

        private bool _diapoExpandida;

        [Column("diapoExpandida")]
        public bool DiapoExpandida
        {
            get => _diapoExpandida;
            set
            {
                if (_diapoExpandida == value) return;
                _diapoExpandida = value;
                OnPropertyChanged(nameof(DiapoExpandida));
            }
        }

        private string _nombreBoton;

        [Column("nombreBoton")]
        public string NombreBoton
        {
            get => _nombreBoton;
            set
            {
                if (String.Equals(_nombreBoton, value)) return;
                _nombreBoton = value;
                OnPropertyChanged(nameof(NombreBoton));
            }
        }

        private string _color;

        [Column("color")]
        public string Color
        {
            get => _color;
            set
            {
                if (String.Equals(_color, value)) return;
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        private string _concepto;

        [Column("Concepto")]
        public string Concepto
        {
            get => _concepto;
            set
            {
                if (String.Equals(_concepto, value)) return;
                _concepto = value;
                OnPropertyChanged(nameof(Concepto));
            }
        }

        private string _capitulo;

        /// <summary>
        /// With no Column attribute, sqlite-net maps this property to a column named Capitulo, and
        /// Newtonsoft.Json includes it as well. It holds a value separate from CapituloRTB and
        /// DiapoCapitulo, and no setter keeps the three in step.
        /// </summary>
        public string Capitulo
        {
            get => _capitulo;
            set
            {
                if (String.Equals(_capitulo, value)) return;
                _capitulo = value;
                OnPropertyChanged(nameof(Capitulo));
            }
        }

        private bool _drawingToolsVisible;

        /// <summary>
        /// With both Ignore and JsonIgnore, this value is neither stored nor serialized, so a slide
        /// loaded from the database or parsed from JSON starts with false.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public bool DrawingToolsVisible
        {
            get => _drawingToolsVisible;
            set
            {
                if (_drawingToolsVisible == value) return;
                _drawingToolsVisible = value;
                OnPropertyChanged(nameof(DrawingToolsVisible));
            }
        }

        private bool _currentlySelected;

        /// <summary>
        /// This value is not persisted, unlike Seleccionada, which is a stored column.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public bool CurrentlySelected
        {
            get => _currentlySelected;
            set
            {
                if (_currentlySelected == value) return;
                _currentlySelected = value;
                OnPropertyChanged(nameof(CurrentlySelected));
            }
        }



        /// <summary>
        /// Builds a new Diapo through an object initializer and assigns every property declared in
        /// this class from the current instance, except the two identifiers. IdDiapoCliente is
        /// taken from AuxTools.GetSetGuidData, and IdDiapo becomes -1. All members are strings,
        /// numbers, booleans or the enum, so no mutable object is shared with the source, and
        /// strings are immutable, so later edits on either object leave the other untouched. The
        /// copy keeps IdInformeCliente, Orden, Seleccionada and runtime flags such as
        /// CurrentlySelected.
        /// </summary>
        public Diapo Copy()
        {

            // Object-initializer assignments run the setters of the new object, so
            // OnPropertyChanged fires only for values that differ from the field defaults. For
            // example, IdDiapo = -1 differs from 0 and notifies, while a source Orden of 0 or a
            // null Notas returns early without notifying.
            return new Diapo
            {
                IdDiapoCliente = AuxTools.GetSetGuidData(""),
                IdDiapo = -1,
                IdInforme = IdInforme,
                IdInformeCliente = IdInformeCliente,
                IdGrupo = IdGrupo,
                IdCliente = IdCliente,
                IdSubCliente = IdSubCliente,
                IdServicio = IdServicio,
                IdDisciplinaDeportiva = IdDisciplinaDeportiva,
                IdUsuario = IdUsuario,
                IdEquipoCliente = IdEquipoCliente,
                IdEquipo = IdEquipo,
                IdListasJugadoresEquipo = IdListasJugadoresEquipo,
                IdJugadorCliente = IdJugadorCliente,
                IdJugador = IdJugador,
                IdAccionCliente = IdAccionCliente,
                IdAccion = IdAccion,
                Notas = Notas,
                Orden = Orden,
                OrdenCreacion = OrdenCreacion,
                IdBotonCliente = IdBotonCliente,
                IdBoton = IdBoton,
                Favorito = Favorito,
                Url = Url,
                Frame = Frame,
                Imagen = Imagen,
                Imagen2 = Imagen2,
                Imagen3 = Imagen3,
                Imagen4 = Imagen4,
                image = image,
                image2 = image2,
                image3 = image3,
                image4 = image4,
                JsonAtributos = JsonAtributos,
                JsonZoom = JsonZoom,
                IdsCanvas = IdsCanvas,
                JsonCanvas = JsonCanvas,
                Fecha = Fecha,
                Hora = Hora,
                Tiempo = Tiempo,
                TiempoFin = TiempoFin,
                Tiempomilis = Tiempomilis,
                TiempomilisFin = TiempomilisFin,
                SegundosAntes = SegundosAntes,
                SegundosDespues = SegundosDespues,
                IdUsuarioArchivada = IdUsuarioArchivada,
                MostrarImagenFondo = MostrarImagenFondo,
                ArchivoImagenFondo = ArchivoImagenFondo,
                DuracionDiapo = DuracionDiapo,
                MostrarCuerpo = MostrarCuerpo,
                CuerpoRTB = CuerpoRTB,
                tipoDiapo = tipoDiapo,
                DiapoCapitulo = DiapoCapitulo,
                DiapoTexto = DiapoTexto,
                DiapoImagen = DiapoImagen,
                DiapoVideo = DiapoVideo,
                DiapoEquipo = DiapoEquipo,
                DiapoJugador = DiapoJugador,
                DiapoJuez = DiapoJuez,
                DiapoAccion = DiapoAccion,
                MostrarCapitulo = MostrarCapitulo,
                CapituloRTB = CapituloRTB,
                ObservacionRTB = ObservacionRTB,
                IdPersonaCliente = IdPersonaCliente,
                idPersona_rev = idPersona_rev,
                MostrarJugadorAccion = MostrarJugadorAccion,
                VerJugadorAccionInferior = VerJugadorAccionInferior,
                MostrarEscudoDiapo = MostrarEscudoDiapo,
                MostrarNotaComoObservacion = MostrarNotaComoObservacion,
                MostrarTiempoAccion = MostrarTiempoAccion,
                TitularRTB = TitularRTB,
                MostrarTitular = MostrarTitular,
                MostrarNumDiapo = MostrarNumDiapo,
                MostrarObservacion = MostrarObservacion,
                OcultarVacios = OcultarVacios,
                Seleccionada = Seleccionada,
                DiapoExpandida = DiapoExpandida,
                NombreBoton = NombreBoton,
                Color = Color,
                Concepto = Concepto,
                Capitulo = Capitulo,
                DrawingToolsVisible = DrawingToolsVisible,
                CurrentlySelected = CurrentlySelected
            };
        }

        /// <summary>
        /// Returns true when any of four sources marks the slide as video-like: the DiapoAccion
        /// flag, the DiapoVideo flag, or tipoDiapo equal to Accion or to Video. Because the flags
        /// and the enum are set independently, either kind is enough: tipoDiapo = Video with
        /// DiapoVideo false still gives true. The result is false only when both flags are false
        /// and tipoDiapo is neither value.
        /// </summary>
        public bool IsVideoDiapo()
        {
            // The || chain stops at the first true operand. Every operand is a plain property read
            // with no side effects, so the order only changes how many checks run, not the result.
            return DiapoAccion || tipoDiapo == TiposDiapositivas.Accion || DiapoVideo || tipoDiapo == TiposDiapositivas.Video;
        }
    }
}
