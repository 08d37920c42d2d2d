/*
 * Maps one row of table "NacionalidadesJugador", linking a player to a country, as an Entity with
 * change notification. The primary key is a string client-side id. The integer relation id, player
 * id and archiving user id are nullable, so a row can be stored with them left null. Every setter
 * compares against the stored value first and calls OnPropertyChanged with its EntityProperty key
 * only when the value differs. The archive flag, its date and its user are set independently, and
 * nothing here keeps them consistent with each other.
 */
using System;
using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.NacionalidadesJugadores
{
    [Table("NacionalidadesJugador")]
    public class NacionalidadesJugador : Entity
    {
        #region Miembros
       
        /// <summary>
        /// String primary key with no auto-increment, so the caller must assign a unique value
        /// before inserting. A second insert with the same value fails on the key constraint.
        /// </summary>
        string idRelacionJugadorNacionalidadCliente;
        int? idRelacionJugadorNacionalidad;
        string idJugadorCliente;
        int? idJugador;
        string idPais;
        bool archivado;
        string fechaArchivado;
        int? idUsuarioArchivado;
        #endregion

        #region Propiedades

        [PrimaryKey, Column("idRelacionJugadorNacionalidadCliente")]
        public string IdRelacionJugadorNacionalidadCliente
        {
            get { return idRelacionJugadorNacionalidadCliente; }
            set
            {
                if (string.Equals(idRelacionJugadorNacionalidadCliente, value, StringComparison.Ordinal))
                    return;

                idRelacionJugadorNacionalidadCliente = value;
                OnPropertyChanged(EntityProperty.IdRelacionJugadorNacionalidadCliente);
            }
        }

        [Column("idRelacionJugadorNacionalidad")]
        public int? IdRelacionJugadorNacionalidad
        {
            get { return idRelacionJugadorNacionalidad; }
            set
            {
                // Nullable.Equals treats two nulls as equal and null as different from any number.
                // Changing null to 0 therefore notifies, while null to null does not.
                if (Nullable.Equals(idRelacionJugadorNacionalidad, value))
                    return;

                idRelacionJugadorNacionalidad = value;
                OnPropertyChanged(EntityProperty.IdRelacionJugadorNacionalidad);
            }
        }

        /// <summary>
        /// NotNull makes the database reject a null player client id at insert time, even though
        /// the setter itself accepts null without complaint.
        /// </summary>
        [Column("idJugadorCliente"), NotNull]
        public string IdJugadorCliente
        {
            get { return idJugadorCliente; }
            set
            {
                if (string.Equals(idJugadorCliente, value, StringComparison.Ordinal))
                    return;

                idJugadorCliente = value;
                OnPropertyChanged(EntityProperty.IdJugadorCliente);
            }
        }

        [Column("idJugador")]
        public int? IdJugador
        {
            get { return idJugador; }
            set
            {
                if (Nullable.Equals(idJugador, value))
                    return;

                idJugador = value;
                OnPropertyChanged(EntityProperty.IdJugador);
            }
        }

        /// <summary>
        /// The country id is also NotNull, which differs from the person nationality model, where
        /// the same column accepts null.
        /// </summary>
        [Column("idPais"), NotNull]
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

        [Column("archivado")]
        public bool Archivado
        {
            get { return archivado; }
            set
            {
                // A new object starts unarchived (false). Toggling the flag raises its own
                // notification, but it does not fill the archive date or user.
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
                // The archive date is free text compared ordinally. It may stay null while the
                // flag is true, because no code here ties the two together.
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
                if (Nullable.Equals(idUsuarioArchivado, value))
                    return;

                idUsuarioArchivado = value;
                OnPropertyChanged(EntityProperty.IdUsuarioArchivado);
            }
        }
        #endregion
    }
}
