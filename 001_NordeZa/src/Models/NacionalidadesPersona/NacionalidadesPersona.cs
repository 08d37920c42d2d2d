/*
 * Maps rows of table "NacionalidadesPersona", linking a person to a country, as a change-notifying
 * Entity with the same shape as the player nationality model. Setters store the value and raise
 * OnPropertyChanged with their EntityProperty key only when it differs from the stored one.
 * Strings are compared ordinally and nullable ids with Nullable.Equals. Only the client-side
 * person id is marked NotNull, and the string primary key is declared after the other ids.
 */
using System;
using SQLite;
using NordeZa.Models.Base;

namespace NordeZa.Models.NacionalidadesPersona
{
    /// <summary>
    /// Keyed by the client relation id, so one person can hold several nationality rows.
    /// </summary>
    [Table("NacionalidadesPersona")]
    public class NacionalidadesPersona : Entity
    {
        #region Miembros


        /// <summary>
        /// Required client-side person id, the only column here marked NotNull besides the key's
        /// implicit uniqueness.
        /// </summary>
        string idPersonaCliente;
        int? idPersona;
        string idPais;
        /// <summary>
        /// Numeric relation id kept beside the string key. It is nullable, and no code here derives
        /// one from the other.
        /// </summary>
        int? idRelacionPersonaNacionalidad;
        string idRelacionPersonaNacionalidadCliente;
        bool archivado;
        string fechaArchivado;
        int? idUsuarioArchivado;
        #endregion
        #region Propiedades

        [NotNull, Column("idPersonaCliente")]
        public string IdPersonaCliente
        {
            get { return idPersonaCliente; }
            set
            {
                // Ordinal guard: "abc" over "ABC" notifies, while assigning the identical string
                // again does nothing.
                if (string.Equals(idPersonaCliente, value, StringComparison.Ordinal))
                    return;

                idPersonaCliente = value;
                OnPropertyChanged(EntityProperty.IdPersonaCliente);
            }
        }

        [Column("idPersona")]
        public int? IdPersona
        {
            get { return idPersona; }
            set
            {
                if (Nullable.Equals(idPersona, value))
                    return;

                idPersona = value;
                OnPropertyChanged(EntityProperty.IdPersona);
            }
        }

        /// <summary>
        /// The country id has no NotNull attribute, so a row with a null country can be stored.
        /// </summary>
        [Column("idPais")]
        public string IdPais
        {
            get { return idPais; }
            set
            {
                if (string.Equals(idPais, value, StringComparison.Ordinal))
                    return;

                idPais = value;
                OnPropertyChanged(EntityProperty.IdPais);
            }
        }

        [Column("idRelacionPersonaNacionalidad")]
        public int? IdRelacionPersonaNacionalidad
        {
            get { return idRelacionPersonaNacionalidad; }
            set
            {
                // null to 3 notifies, 3 to 3 does not, and 3 back to null notifies again.
                if (Nullable.Equals(idRelacionPersonaNacionalidad, value))
                    return;

                idRelacionPersonaNacionalidad = value;
                OnPropertyChanged(EntityProperty.IdRelacionPersonaNacionalidad);
            }
        }

        /// <summary>
        /// The PrimaryKey attribute, not the declaration position, decides the key. The caller must
        /// supply the string because nothing generates it.
        /// </summary>
        [PrimaryKey, Column("idRelacionPersonaNacionalidadCliente")]
        public string IdRelacionPersonaNacionalidadCliente
        {
            get { return idRelacionPersonaNacionalidadCliente; }
            set
            {
                if (string.Equals(idRelacionPersonaNacionalidadCliente, value, StringComparison.Ordinal))
                    return;

                idRelacionPersonaNacionalidadCliente = value;
                OnPropertyChanged(EntityProperty.IdRelacionPersonaNacionalidadCliente);
            }
        }

        [Column("archivado")]
        public bool Archivado
        {
            get { return archivado; }
            set
            {
                // Starts false on a new object. The archive date and user below are separate
                // properties and are not set by this flag.
                if (archivado == value)
                    return;

                archivado = value;
                OnPropertyChanged(EntityProperty.Archivado);
            }
        }

        [Column("fechaArchivado")]
        public string FechaArchivado
        {
            get { return fechaArchivado; }
            set
            {
                if (string.Equals(fechaArchivado, value, StringComparison.Ordinal))
                    return;

                fechaArchivado = value;
                OnPropertyChanged(EntityProperty.FechaArchivado);
            }
        }

        [Column("idUsuarioArchivado")]
        public int? IdUsuarioArchivado
        {
            get { return idUsuarioArchivado; }
            set
            {
                // Nullable guard for the archiving user. A fresh object holds null here, so
                // assigning null raises nothing.
                if (Nullable.Equals(idUsuarioArchivado, value))
                    return;

                idUsuarioArchivado = value;
                OnPropertyChanged(EntityProperty.IdUsuarioArchivado);
            }
        }
        #endregion
    }
}
