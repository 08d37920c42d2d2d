/*
 * Holds one row of the SubClientes SQLite table as an object that reports its own changes. Each
 * public property wraps a private backing field, and its setter returns early when the new value
 * equals the stored one; otherwise it stores the value and calls OnPropertyChanged from the Entity
 * base with the property's name. The sqlite-net attributes supply the table name, the column
 * names, the integer primary key and the NOT NULL columns. Image is marked Ignore, so it exists
 * only in memory, while every other property maps to a column.
 */
using NordeZa.Models.Base;
using NordeZa.Models.Dto;
using System;
using System.Linq.Expressions;

namespace NordeZa.Models.SubClientes
{
    /// <summary>
    /// Clase que recibe los datos de los subclientes de la base de datos
    /// </summary>
    [SQLite.Table("SubClientes")]
    public class SubCliente : Entity
    {
        /// <summary>
        /// Backing field for the primary key; an int defaults to 0, so a new instance has id 0
        /// until something assigns it.
        /// </summary>
        private int _idSubCliente;
        /// <summary>
        /// Id del subcliente
        /// </summary>
        [SQLite.PrimaryKey, SQLite.Column("idSubCliente"), SQLite.NotNull]
        public int IdSubCliente 
        {
            get {return _idSubCliente;}
            set
            {
                // Plain int equality: assigning 5 when the value is already 5 raises nothing,
                // while changing 5 to 6 raises one notification named "IdSubCliente".
                if (_idSubCliente == value) {return;}
                _idSubCliente = value;
                // nameof yields the literal "IdSubCliente", so the name passed to the notification
                // follows the property if it is renamed.
                this.OnPropertyChanged(nameof(IdSubCliente));
            }
        }

        /// <summary>
        /// The client id is kept as a string, unlike the integer subclient id, so every comparison
        /// on it is textual.
        /// </summary>
        private string _idCliente;
        /// <summary>
        /// Id del cliente
        /// </summary>
        [SQLite.Column("idCliente"), SQLite.NotNull]
        public string IdCliente 
        {
            get {return _idCliente;}
            set
            {
                // The static string.Equals with Ordinal is case-sensitive and ignores culture, so
                // "a1" to "A1" counts as a change. It also accepts nulls: null to null is equal
                // and returns early, while null to "" differs and notifies.
                if (string.Equals(_idCliente, value, StringComparison.Ordinal)) {return;}
                _idCliente = value;
                this.OnPropertyChanged(nameof(IdCliente));
            }
        }

        /// <summary>
        /// Nombre maps to a NOT NULL column, so sqlite-net creates the column with that constraint
        /// and SQLite rejects a row written with a null name. The setter itself still accepts null.
        /// </summary>
        private string _nombre;
        /// <summary>
        /// Nombre del subcliente
        /// </summary>
        [SQLite.Column("nombre"), SQLite.NotNull]
        public string Nombre 
        {
            get {return _nombre;}
            set
            {
                if (string.Equals(_nombre, value, StringComparison.Ordinal)) {return;}
                _nombre = value;
                this.OnPropertyChanged(nameof(Nombre));
            }
        }

        private string _idFichero;
        /// <summary>
        /// Id del fichero en el servidor
        /// </summary>
        [SQLite.Column("idFichero")]
        public string IdFichero 
        {
            get {return _idFichero;}
            set
            {
                if (string.Equals(_idFichero, value, StringComparison.Ordinal)) {return;}
                _idFichero = value;
                this.OnPropertyChanged(nameof(IdFichero));
            }
        }

        /// <summary>
        /// Direccion is also NOT NULL, while AmpliDir below is optional, so only the main address
        /// must be filled before the row is stored.
        /// </summary>
        private string _direccion;
        /// <summary>
        /// Direccion del cliente
        /// </summary>
        [SQLite.Column("direccion"), SQLite.NotNull]
        public string Direccion 
        {
            get {return _direccion;}
            set
            {
                if (string.Equals(_direccion, value, StringComparison.Ordinal)) {return;}
                _direccion = value;
                this.OnPropertyChanged(nameof(Direccion));
            }
        }

        private string _ampliDir;
        /// <summary>
        /// Direccion ampliada
        /// </summary>
        [SQLite.Column("ampliDir")]
        public string AmpliDir 
        {
            get {return _ampliDir;}
            set
            {
                if (string.Equals(_ampliDir, value, StringComparison.Ordinal)) {return;}
                _ampliDir = value;
                this.OnPropertyChanged(nameof(AmpliDir));
            }
        }

        /// <summary>
        /// The country id is text and NOT NULL, and no lookup or validation happens in the setter.
        /// </summary>
        private string _idPais;
        /// <summary>
        /// Id del pais
        /// </summary>
        [SQLite.Column("idPais"), SQLite.NotNull]
        public string IdPais 
        {
            get {return _idPais;}
            set
            {
                if (string.Equals(_idPais, value, StringComparison.Ordinal)) {return;}
                _idPais = value;
                this.OnPropertyChanged(nameof(IdPais));
            }
        }

        private string _provincia;
        /// <summary>
        /// Provincia
        /// </summary>
        [SQLite.Column("provincia")]
        public string Provincia 
        {
            get {return _provincia;}
            set
            {
                if (string.Equals(_provincia, value, StringComparison.Ordinal)) {return;}
                _provincia = value;
                this.OnPropertyChanged(nameof(Provincia));
            }
        }

        private string _poblacion;
        /// <summary>
        /// Poblacion
        /// </summary>
        [SQLite.Column("poblacion")]
        public string Poblacion 
        {
            get {return _poblacion;}
            set
            {
                if (string.Equals(_poblacion, value, StringComparison.Ordinal)) {return;}
                _poblacion = value;
                this.OnPropertyChanged(nameof(Poblacion));
            }
        }

        /// <summary>
        /// Keeping the postal code as a string preserves leading zeros: "08001" stays "08001",
        /// where an integer column would hold 8001.
        /// </summary>
        private string _codigoPostal;
        /// <summary>
        /// Codigo postal
        /// </summary>
        [SQLite.Column("codigoPostal")]
        public string CodigoPostal 
        {
            get {return _codigoPostal;}
            set
            {
                if (string.Equals(_codigoPostal, value, StringComparison.Ordinal)) {return;}
                _codigoPostal = value;
                this.OnPropertyChanged(nameof(CodigoPostal));
            }
        }

        private string _nif;
        /// <summary>
        /// Nif
        /// </summary>
        [SQLite.Column("nif")]
        public string Nif 
        {
            get {return _nif;}
            set
            {
                if (string.Equals(_nif, value, StringComparison.Ordinal)) {return;}
                _nif = value;
                this.OnPropertyChanged(nameof(Nif));
            }
        }

        /// <summary>
        /// This flag is stored as text, not bool, so the setter compares exact characters; "S" and
        /// "s" count as different values and the second assignment notifies.
        /// </summary>
        private string _factIndividual;
        /// <summary>
        /// Esta marcado si tiene la facturacion individual por subcliente
        /// </summary>
        [SQLite.Column("factIndividual")]
        public string FactIndividual 
        {
            get {return _factIndividual;}
            set
            {
                if (string.Equals(_factIndividual, value, StringComparison.Ordinal)) {return;}
                _factIndividual = value;
                this.OnPropertyChanged(nameof(FactIndividual));
            }
        }

        private string _observaciones;
        /// <summary>
        /// Observaciones
        /// </summary>
        [SQLite.Column("observaciones")]
        public string Observaciones 
        {
            get {return _observaciones;}
            set
            {
                if (string.Equals(_observaciones, value, StringComparison.Ordinal)) {return;}
                _observaciones = value;
                this.OnPropertyChanged(nameof(Observaciones));
            }
        }

        /// <summary>
        /// Estado and FecEstado below are both NOT NULL, so a row needs a state and a state-change
        /// date before it can be stored.
        /// </summary>
        private string _estado;
        /// <summary>
        /// Estado al que pertenece
        /// </summary>
        [SQLite.Column("estado"), SQLite.NotNull]
        public string Estado 
        {
            get {return _estado;}
            set
            {
                if (string.Equals(_estado, value, StringComparison.Ordinal)) {return;}
                _estado = value;
                this.OnPropertyChanged(nameof(Estado));
            }
        }

        /// <summary>
        /// The state-change date is a string, so the setter neither parses nor checks it; any text
        /// is accepted and compared character by character.
        /// </summary>
        private string _fecEstado;
        /// <summary>
        /// Fecha de cambio de estado
        /// </summary>
        [SQLite.Column("fecEstado"), SQLite.NotNull]
        public string FecEstado 
        {
            get {return _fecEstado;}
            set
            {
                if (string.Equals(_fecEstado, value, StringComparison.Ordinal)) {return;}
                _fecEstado = value;
                this.OnPropertyChanged(nameof(FecEstado));
            }
        }

        /// <summary>
        /// Coordinates are strings, so the comparison is textual: "40.5" and "40.50" are different
        /// values and the change raises a notification even though the number is the same.
        /// </summary>
        private string _latitud;
        /// <summary>
        /// Latitud gps
        /// </summary>
        [SQLite.Column("latitud")]
        public string Latitud 
        {
            get {return _latitud;}
            set
            {
                if (string.Equals(_latitud, value, StringComparison.Ordinal)) {return;}
                _latitud = value;
                this.OnPropertyChanged(nameof(Latitud));
            }
        }

        private string _longitud;
        /// <summary>
        /// Longitud gps
        /// </summary>
        [SQLite.Column("longitud")]
        public string Longitud 
        {
            get {return _longitud;}
            set
            {
                if (string.Equals(_longitud, value, StringComparison.Ordinal)) {return;}
                _longitud = value;
                this.OnPropertyChanged(nameof(Longitud));
            }
        }

        /// <summary>
        /// The alias is optional; an assignment that only changes letter case still counts as a
        /// change under the ordinal comparison.
        /// </summary>
        private string _alias;
        /// <summary>
        /// Alias del subcliente
        /// </summary>
        [SQLite.Column("alias")]
        public string Alias 
        {
            get {return _alias;}
            set
            {
                if (string.Equals(_alias, value, StringComparison.Ordinal)) {return;}
                _alias = value;
                this.OnPropertyChanged(nameof(Alias));
            }
        }

        private string _telefono;
        /// <summary>
        /// Telefono
        /// </summary>
        [SQLite.Column("telefono")]
        public string Telefono 
        {
            get {return _telefono;}
            set
            {
                if (string.Equals(_telefono, value, StringComparison.Ordinal)) {return;}
                _telefono = value;
                this.OnPropertyChanged(nameof(Telefono));
            }
        }

        private string _email;
        /// <summary>
        /// Email
        /// </summary>
        [SQLite.Column("email")]
        public string Email 
        {
            get {return _email;}
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal)) {return;}
                _email = value;
                this.OnPropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// ClavePri follows the same pattern: it is optional text, stored as given and not checked.
        /// </summary>
        private string _clavePri;
        /// <summary>
        /// Codigo principal para los subequipos
        /// </summary>
        [SQLite.Column("clavePri")]
        public string ClavePri 
        {
            get {return _clavePri;}
            set
            {
                if (string.Equals(_clavePri, value, StringComparison.Ordinal)) {return;}
                _clavePri = value;
                this.OnPropertyChanged(nameof(ClavePri));
            }
        }

        private string _webCliente;
        /// <summary>
        /// Web del cliente
        /// </summary>
        [SQLite.Column("webCliente")]
        public string WebCliente 
        {
            get {return _webCliente;}
            set
            {
                if (string.Equals(_webCliente, value, StringComparison.Ordinal)) {return;}
                _webCliente = value;
                this.OnPropertyChanged(nameof(WebCliente));
            }
        }

        /// <summary>
        /// Imagen is persisted and, by its comment, holds the file name of the locally downloaded
        /// image, not the image data.
        /// </summary>
        private string _imagen;
        /// <summary>
        /// Nombre de la imagen descargada en local
        /// </summary>
        [SQLite.Column("imagen")]
        public string Imagen 
        {
            get {return _imagen;}
            set
            {
                if (string.Equals(_imagen, value, StringComparison.Ordinal)) {return;}
                _imagen = value;
                this.OnPropertyChanged(nameof(Imagen));
            }
        }

        /// <summary>
        /// Backing field for the online flag; it starts false on a new instance.
        /// </summary>
        private bool _isOnline;
        /// <summary>
        /// Unlike Image below, this flag is a real column, so its value is written and read back
        /// with the row.
        /// </summary>
        [SQLite.Column("isOnline")]
        public bool IsOnline 
        {
            get {return _isOnline;}
            set
            {
                // Same early return as the other setters: setting false on a new instance raises
                // nothing, because false is already the stored value.
                if (_isOnline == value) {return;}
                _isOnline = value;
                this.OnPropertyChanged(nameof(IsOnline));
            }
        }

        /// <summary>
        /// Backing field for Image, which is separate from the persisted Imagen even though the
        /// names are close.
        /// </summary>
        private string _image;
        /// <summary>
        /// Ignore makes sqlite-net skip this property when creating the table and when reading or
        /// writing rows, so after a load Image is null until code assigns it.
        /// </summary>
        [SQLite.Ignore]
        public string Image 
        {
            get {return _image;}
            set
            {
                // Changing Image still raises OnPropertyChanged, so observers are told about
                // in-memory changes even though nothing here is saved to the table.
                if (string.Equals(_image, value, StringComparison.Ordinal)) {return;}
                _image = value;
                this.OnPropertyChanged(nameof(Image));
            }
        }

    }
}
