/*
 * Maps one row of the SQLite table "Modalidades" onto an Entity that raises change notifications.
 * Each property keeps its value in a private field. Its setter returns early when the new value
 * equals the stored one, so OnPropertyChanged fires with the matching EntityProperty key only on a
 * real change. All nine columns are marked NotNull, and the creation and activation dates are held
 * as plain strings.
 */
using System;
using NordeZa.Models.Base;
using SQLite;
using Xamarin.Forms;

namespace NordeZa.Models.Modalidades
{
    [Table("Modalidades")]
    public class Modalidad : Entity
    {
        #region Miembros

        /// <summary>
        /// Backing field of the primary key. Being an int, it starts at 0 on a new object until a
        /// value is assigned.
        /// </summary>
        int idModalidad;
        int idGrupo;
        int idCliente;
        int idSubCliente;
        int idServicio;
        bool activo;
        string nombre;
        /// <summary>
        /// Dates are kept as text and nothing in this class parses or validates them, so any string
        /// the caller assigns is stored as it is.
        /// </summary>
        string fechaCreacion;
        string fechaActivacion;
        #endregion

        #region Propiedades
        [PrimaryKey, NotNull, Column("idModalidad")]
        public int IdModalidad
        {
            get { return idModalidad; }
            set
            {
                // Equal-value guard: assigning 5 over a stored 5 leaves the field untouched and
                // raises no notification, so handlers run only for real edits.
                if (idModalidad == value)
                    return;

                idModalidad = value;
                OnPropertyChanged(EntityProperty.IdModalidad);
            }
        }

        [NotNull, Column("idGrupo")]
        public int IdGrupo
        {
            get { return idGrupo; }
            set
            {
                if (idGrupo == value)
                    return;

                idGrupo = value;
                OnPropertyChanged(EntityProperty.IdGrupo);
            }
        }

        [NotNull, Column("idCliente")]
        public int IdCliente
        {
            get { return idCliente; }
            set
            {
                if (idCliente == value)
                    return;

                idCliente = value;
                OnPropertyChanged(EntityProperty.IdCliente);
            }
        }

        [NotNull, Column("idSubCliente")]
        public int IdSubCliente
        {
            get { return idSubCliente; }
            set
            {
                if (idSubCliente == value)
                    return;

                idSubCliente = value;
                OnPropertyChanged(EntityProperty.IdSubCliente);
            }
        }

        [NotNull, Column("idServicio")]
        public int IdServicio
        {
            get { return idServicio; }
            set
            {
                if (idServicio == value)
                    return;

                idServicio = value;
                OnPropertyChanged(EntityProperty.IdServicio);
            }
        }

        [NotNull, Column("Activo")]
        public bool Activo
        {
            get { return activo; }
            set
            {
                // The bool starts as false on a new object, so setting false first raises nothing,
                // while setting true notifies.
                if (activo == value)
                    return;

                activo = value;
                OnPropertyChanged(EntityProperty.Activo);
            }
        }

        [NotNull, Column("nombre")]
        public string Nombre
        {
            get { return nombre; }
            set
            {
                // Ordinal comparison goes by code point, so "Sub 18" replacing "sub 18" counts as
                // a change and notifies. Two nulls compare equal, so setting null over null does
                // nothing.
                if (string.Equals(nombre, value, StringComparison.Ordinal))
                    return;

                nombre = value;
                OnPropertyChanged(EntityProperty.Nombre);
            }
        }

        [NotNull, Column("fechaCreacion")]
        public string FechaCreacion
        {
            get { return fechaCreacion; }
            set
            {
                // The same ordinal guard applies to the date text: a string that differs only in
                // format or separators counts as a new value and notifies.
                if (string.Equals(fechaCreacion, value, StringComparison.Ordinal))
                    return;

                fechaCreacion = value;
                OnPropertyChanged(EntityProperty.FechaCreacion);
            }
        }

        [NotNull, Column("fechaActivacion")]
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
        #endregion
    }
}
