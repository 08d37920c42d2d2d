using NordeZa.Models.Base;
using NordeZa.Models.Dto;
using System;
using System.Linq.Expressions;

namespace NordeZa.Models.RolesPersonas
{
    /// <summary>
    /// Clase que contiene los datos de un rol de una persona.
    /// </summary>
    [SQLite.Table("RolPersona")]
    public class RolPersona : Entity
    {
        /// <summary>
        /// The role id is both primary key and NotNull; saving twice with the same id targets the
        /// same row.
        /// </summary>
        private int _idRolPersona;
        /// <summary>
        /// ID del rol persona
        /// </summary>
        [SQLite.Column("idRolPersona"), SQLite.PrimaryKey, SQLite.NotNull]
        public int IdRolPersona 
        {
            get {return _idRolPersona;}
            set
            {
                // Early return on an unchanged value avoids redundant change notifications.
                if (_idRolPersona == value) {return;}
                _idRolPersona = value;
                this.OnPropertyChanged(nameof(IdRolPersona));
            }
        }

        private string _descripcion;
        /// <summary>
        /// Descripcion del tipo de rol
        /// </summary>
        [SQLite.Column("descripcion"), SQLite.NotNull]
        public string Descripcion 
        {
            get {return _descripcion;}
            set
            {
                if (string.Equals(_descripcion, value, StringComparison.Ordinal)) {return;}
                _descripcion = value;
                this.OnPropertyChanged(nameof(Descripcion));
            }
        }

        private string _observaciones;
        /// <summary>
        /// Observaciones del rol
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
        /// The active flag is not marked NotNull, so it is persisted as the bool default when not
        /// set.
        /// </summary>
        private bool _activo;
        /// <summary>
        /// Indica si el rol esta activo o no
        /// </summary>
        [SQLite.Column("activo")]
        public bool Activo 
        {
            get {return _activo;}
            set
            {
                if (_activo == value) {return;}
                _activo = value;
                this.OnPropertyChanged(nameof(Activo));
            }
        }

        /// <summary>
        /// The property name differs from the column name "fechaActivo", so queries written in SQL
        /// must use the column name.
        /// </summary>
        private string _fechaActivacion;
        /// <summary>
        /// Fecha en la que se activa el rol
        /// </summary>
        [SQLite.Column("fechaActivo")]
        public string FechaActivacion 
        {
            get {return _fechaActivacion;}
            set
            {
                // The activation date is stored as text, so no date parsing happens in this
                // setter.
                if (string.Equals(_fechaActivacion, value, StringComparison.Ordinal)) {return;}
                _fechaActivacion = value;
                this.OnPropertyChanged(nameof(FechaActivacion));
            }
        }

    }
}
