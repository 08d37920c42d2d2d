/*
 * Error log record kept in the LogErrores SQLite table and serialized with Newtonsoft.Json, with
 * each column name and JSON key written out explicitly. It carries the context ids, the error
 * code, a date string, debug notes, device and operation data and an optional error detail. Like
 * the other Entity models, each setter returns on an ordinally or numerically equal value, and
 * otherwise stores it and calls the inherited OnPropertyChanged.
 */
using NordeZa.Models.Base;
using System;
using Newtonsoft.Json;
using SQLite;

namespace NordeZa.Models.LogErrores
{
    [Table("LogErrores")]
    public class LogError : Entity
    {
        /// <summary>
        /// Backing fields start as null for strings and 0 for ints. A record saved without setting
        /// an int column therefore stores 0, not a missing value.
        /// </summary>
        private string _idLogDorbenixCliente;
        private int _idGrupo;
        private int _idCliente;
        private int _idSubCliente;
        private int _idServicioCliente;
        private int _idUsuario;
        private int _idDisciplinaDeportiva;
        private string _idDispositivoDorbenix;
        private int _idCodigoError;
        private string _fecha;
        private string _notasDebug;
        private int _entorno;
        private int _principal;
        private string _tipoDispositivo;
        private int _tipoOperacion;
        private string _tipoRegistro;
        private string _detalleError;

        /// <summary>
        /// String primary key, so the caller must set a unique IdLogDorbenixCliente before inserting; a
        /// repeated value fails the insert.
        /// </summary>
        [PrimaryKey,Column("IdLogDorbenixCliente"), NotNull]
        [JsonProperty("IdLogDorbenixCliente")]
        public string IdLogDorbenixCliente
        {
            get => _idLogDorbenixCliente;
            set
            {
                // The comparison is ordinal, so ids that differ only in letter case count as
                // different values and raise a notification.
                if (string.Equals(_idLogDorbenixCliente, value, StringComparison.Ordinal))
                    return;

                _idLogDorbenixCliente = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NotNull can never reject an int, because the property is never null, so an unset id is
        /// written as 0. JsonProperty keeps the JSON key as IdGrupo even if the property is
        /// renamed.
        /// </summary>
        [Column("IdGrupo"), NotNull]
        [JsonProperty("IdGrupo")]
        public int IdGrupo
        {
            get => _idGrupo;
            set
            {
                // Because of the numeric equality check, assigning the same id again is silent, so
                // setting 0 on a fresh record raises nothing.
                if (_idGrupo == value)
                    return;

                _idGrupo = value;
                OnPropertyChanged();
            }
        }

        [Column("IdCliente"), NotNull]
        [JsonProperty("IdCliente")]
        public int IdCliente
        {
            get => _idCliente;
            set
            {
                if (_idCliente == value)
                    return;

                _idCliente = value;
                OnPropertyChanged();
            }
        }

        [Column("IdSubCliente"), NotNull]
        [JsonProperty("IdSubCliente")]
        public int IdSubCliente
        {
            get => _idSubCliente;
            set
            {
                if (_idSubCliente == value)
                    return;

                _idSubCliente = value;
                OnPropertyChanged();
            }
        }

        [Column("IdServicioCliente"), NotNull]
        [JsonProperty("IdServicioCliente")]
        public int IdServicioCliente
        {
            get => _idServicioCliente;
            set
            {
                if (_idServicioCliente == value)
                    return;

                _idServicioCliente = value;
                OnPropertyChanged();
            }
        }

        [Column("IdUsuario"), NotNull]
        [JsonProperty("IdUsuario")]
        public int IdUsuario
        {
            get => _idUsuario;
            set
            {
                if (_idUsuario == value)
                    return;

                _idUsuario = value;
                OnPropertyChanged();
            }
        }

        [Column("IdDisciplinaDeportiva"), NotNull]
        [JsonProperty("IdDisciplinaDeportiva")]
        public int IdDisciplinaDeportiva
        {
            get => _idDisciplinaDeportiva;
            set
            {
                if (_idDisciplinaDeportiva == value)
                    return;

                _idDisciplinaDeportiva = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is a string NotNull column: inserting a record while it is still null fails, unlike
        /// the int columns above, which fall back to 0.
        /// </summary>
        [Column("IdDispositivoDorbenix"), NotNull]
        [JsonProperty("IdDispositivoDorbenix")]
        public string IdDispositivoDorbenix
        {
            get => _idDispositivoDorbenix;
            set
            {
                if (string.Equals(_idDispositivoDorbenix, value, StringComparison.Ordinal))
                    return;

                _idDispositivoDorbenix = value;
                OnPropertyChanged();
            }
        }

        [Column("IdCodigoError"), NotNull]
        [JsonProperty("IdCodigoError")]
        public int IdCodigoError
        {
            get => _idCodigoError;
            set
            {
                if (_idCodigoError == value)
                    return;

                _idCodigoError = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The date is kept as an unparsed string and may be null. No format is enforced here, and
        /// ordering by this column is textual.
        /// </summary>
        [Column("Fecha")]
        [JsonProperty("Fecha")]
        public string Fecha
        {
            get => _fecha;
            set
            {
                if (string.Equals(_fecha, value, StringComparison.Ordinal))
                    return;

                _fecha = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NotNull accepts an empty string, so a record with no notes can store "" here, while null
        /// fails the insert.
        /// </summary>
        [Column("NotasDebug"), NotNull]
        [JsonProperty("NotasDebug")]
        public string NotasDebug
        {
            get => _notasDebug;
            set
            {
                if (string.Equals(_notasDebug, value, StringComparison.Ordinal))
                    return;

                _notasDebug = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Entorno, Principal and TipoOperacion are plain ints with no range check, so whatever the
        /// caller assigns, negatives included, is stored and serialized.
        /// </summary>
        [Column("Entorno"), NotNull]
        [JsonProperty("Entorno")]
        public int Entorno
        {
            get => _entorno;
            set
            {
                if (_entorno == value)
                    return;

                _entorno = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Kept as an int rather than a flag, so both the column and the JSON value are numbers.
        /// </summary>
        [Column("Principal"), NotNull]
        [JsonProperty("Principal")]
        public int Principal
        {
            get => _principal;
            set
            {
                if (_principal == value)
                    return;

                _principal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Device type is free text under a NotNull constraint: any string, including "", passes,
        /// while null does not.
        /// </summary>
        [Column("TipoDispositivo"), NotNull]
        [JsonProperty("TipoDispositivo")]
        public string TipoDispositivo
        {
            get => _tipoDispositivo;
            set
            {
                if (string.Equals(_tipoDispositivo, value, StringComparison.Ordinal))
                    return;

                _tipoDispositivo = value;
                OnPropertyChanged();
            }
        }

        [Column("TipoOperacion"), NotNull]
        [JsonProperty("TipoOperacion")]
        public int TipoOperacion
        {
            get => _tipoOperacion;
            set
            {
                if (_tipoOperacion == value)
                    return;

                _tipoOperacion = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The property name starts in lower case, but the column and JSON key are TipoRegistro.
        /// Queries and payloads use that name, while C# code uses tipoRegistro.
        /// </summary>
        [Column("TipoRegistro"), NotNull]
        [JsonProperty("TipoRegistro")]
        public string tipoRegistro
        {
            get => _tipoRegistro;
            set
            {
                if (string.Equals(_tipoRegistro, value, StringComparison.Ordinal))
                    return;

                _tipoRegistro = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike most columns here, this one is optional, and null is stored when there is no
        /// detail.
        /// </summary>
        [Column("DetalleError")]
        [JsonProperty("DetalleError")]
        public string DetalleError
        {
            get => _detalleError;
            set
            {
                if (string.Equals(_detalleError, value, StringComparison.Ordinal))
                    return;

                _detalleError = value;
                OnPropertyChanged();
            }
        }

    }

}
