/*
 * Maps one player-to-team assignment row of table "RelacionJugadorEquipos" as a change-notifying
 * Entity. The relation, the team and the player each have both a string client id and an integer
 * id. The string relation id is the primary key, and the integer team and player ids are NotNull,
 * while their client strings may be null. Setters call OnPropertyChanged with their EntityProperty
 * key only when the new value differs, using ordinal string comparison, integer equality or
 * Nullable.Equals. The shirt number, the active value and every date are stored as free text.
 */
using System;
using SQLite;
using NordeZa.Models.Base;

namespace NordeZa.Models.RelacionesJugadorEquipos
{
    [Table("RelacionJugadorEquipos")]
    public class RelacionJugadorEquipos : Entity
    {
        #region Miembros
      

        /// <summary>
        /// Caller-assigned string primary key. Inserting two rows with the same value fails on the
        /// key constraint.
        /// </summary>
        string idRelacionJugadorEquiposCliente;
        /// <summary>
        /// The integer relation id is not a key here and starts at 0 on a new object.
        /// </summary>
        int idRelacionJugadorEquipos;
        string idEquipoCliente;
        int idEquipo;
        string idJugadorCliente;
        int idJugador;
        string dorsal;
        string activo;
        string fechaActivacion;
        int? idDemarcacion;
        string fechaDesde;
        string fechaHasta;
        #endregion
        #region Propiedades

        [PrimaryKey, NotNull, Column("idRelacionJugadorEquiposCliente")]
        public string IdRelacionJugadorEquiposCliente
        {
            get { return idRelacionJugadorEquiposCliente; }
            set
            {
                if (string.Equals(idRelacionJugadorEquiposCliente, value, StringComparison.Ordinal))
                    return;

                idRelacionJugadorEquiposCliente = value;
                OnPropertyChanged(EntityProperty.IdRelacionJugadorEquiposCliente);
            }
        }

        /// <summary>
        /// This property is stored in a column named "idRelacion", not after the property, so raw
        /// SQL must use that name.
        /// </summary>
        [Column("idRelacion")]
        public int IdRelacionJugadorEquipos
        {
            get { return idRelacionJugadorEquipos; }
            set
            {
                if (idRelacionJugadorEquipos == value)
                    return;

                idRelacionJugadorEquipos = value;
                OnPropertyChanged(EntityProperty.IdRelacionJugadorEquipos);
            }
        }

        [Column("idEquipoCliente")]
        public string IdEquipoCliente
        {
            get { return idEquipoCliente; }
            set
            {
                if (string.Equals(idEquipoCliente, value, StringComparison.Ordinal))
                    return;

                idEquipoCliente = value;
                OnPropertyChanged(EntityProperty.IdEquipoCliente);
            }
        }

        /// <summary>
        /// An int cannot be null, so NotNull here means an unset team id is written as 0.
        /// </summary>
        [Column("idEquipo"), NotNull]
        public int IdEquipo
        {
            get { return idEquipo; }
            set
            {
                if (idEquipo == value)
                    return;

                idEquipo = value;
                OnPropertyChanged(EntityProperty.IdEquipo);
            }
        }

        [Column("idJugadorCliente")]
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

        /// <summary>
        /// Same as the team id: an unset player id is written as 0, while the player client string
        /// beside it may be null.
        /// </summary>
        [Column("idJugador"), NotNull]
        public int IdJugador
        {
            get { return idJugador; }
            set
            {
                if (idJugador == value)
                    return;

                idJugador = value;
                OnPropertyChanged(EntityProperty.IdJugador);
            }
        }

        /// <summary>
        /// The number is text, so "07" and "7" are distinct values, and switching between them
        /// notifies.
        /// </summary>
        [Column("dorsal")]
        public string Dorsal
        {
            get { return dorsal; }
            set
            {
                if (string.Equals(dorsal, value, StringComparison.Ordinal))
                    return;

                dorsal = value;
                OnPropertyChanged(EntityProperty.Dorsal);
            }
        }

        /// <summary>
        /// Activo is text here, unlike the bool in Modalidad. Ordinal comparison makes values that
        /// differ only in case count as different, and NotNull rejects null at insert.
        /// </summary>
        [Column("activo"), NotNull]
        public string Activo
        {
            get { return activo; }
            set
            {
                if (string.Equals(activo, value, StringComparison.Ordinal))
                    return;

                activo = value;
                OnPropertyChanged(EntityProperty.Activo);
            }
        }

        [Column("fechaActivacion")]
        public string FechaActivacion
        {
            get { return fechaActivacion; }
            set
            {
                if (string.Equals(fechaActivacion, value, StringComparison.Ordinal))
                    return;

                fechaActivacion = value;
                OnPropertyChanged(EntityProperty.FechaActivacion);
            }
        }

        /// <summary>
        /// Nullable position id. Going from null to 0 notifies, because Nullable.Equals treats them
        /// as different.
        /// </summary>
        [Column("idDemarcacion")]
        public int? IdDemarcacion
        {
            get { return idDemarcacion; }
            set
            {
                if (Nullable.Equals(idDemarcacion, value))
                    return;

                idDemarcacion = value;
                OnPropertyChanged(EntityProperty.IdDemarcacion);
            }
        }

        /// <summary>
        /// The start and end dates are independent strings. Nothing here checks that the start
        /// precedes the end or that either one parses as a date.
        /// </summary>
        [Column("fechaDesde")]
        public string FechaDesde
        {
            get { return fechaDesde; }
            set
            {
                if (string.Equals(fechaDesde, value, StringComparison.Ordinal))
                    return;

                fechaDesde = value;
                OnPropertyChanged(EntityProperty.FechaDesde);
            }
        }

        [Column("fechaHasta")]
        public string FechaHasta
        {
            get { return fechaHasta; }
            set
            {
                // The ordinal guard treats an end date with different formatting as a change, even
                // if it names the same day.
                if (string.Equals(fechaHasta, value, StringComparison.Ordinal))
                    return;

                fechaHasta = value;
                OnPropertyChanged(EntityProperty.FechaHasta);
            }
        }
        #endregion
    }
}
