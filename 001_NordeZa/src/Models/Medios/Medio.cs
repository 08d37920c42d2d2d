/*
 * SQLite row describing one media item: a caller-supplied string id, the group, client, optional
 * sub-client and service it belongs to, a path, a media type and an optional description. Each
 * setter returns on an ordinally equal string, and otherwise stores the value and calls the
 * inherited OnPropertyChanged, so listeners hear only real changes.
 */
using NordeZa.Models.Base;
using System;
using SQLite;

namespace NordeZa.Models.Medios
{
    [Table("Medios")]
    public class Medio : Entity
    {
        private string _idMedio;
        private string _idGrupo;
        private string _idCliente;
        private string _idSubCliente;
        private string _idServicio;
        private string _path;
        private string _tipoMedio;
        private string _descripcion;

        /// <summary>
        /// The primary key has no AutoIncrement, so the id must be assigned before inserting, and a
        /// plain insert of an id already in the table fails.
        /// </summary>
        [PrimaryKey, Column("idMedio")]
        public string IdMedio { get => _idMedio;
            set
            {
                if (string.Equals(_idMedio, value, StringComparison.Ordinal))
                    return;

                _idMedio = value;
                OnPropertyChanged();
            }
        }

        [Column("idGrupo"), NotNull]
        public string IdGrupo
        {
            get => _idGrupo;
            set
            {
                if (string.Equals(_idGrupo, value, StringComparison.Ordinal))
                    return;

                _idGrupo = value;
                OnPropertyChanged();
            }
        }

        [Column("idCliente"), NotNull]
        public string IdCliente
        {
            get => _idCliente;
            set
            {
                if (string.Equals(_idCliente, value, StringComparison.Ordinal))
                    return;

                _idCliente = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Like Descripcion, this column has no NotNull, so a row may have no sub-client.
        /// </summary>
        [Column("idSubCliente")]
        public string IdSubCliente
        {
            get => _idSubCliente;
            set
            {
                if (string.Equals(_idSubCliente, value, StringComparison.Ordinal))
                    return;

                _idSubCliente = value;
                OnPropertyChanged();
            }
        }

        [Column("idServicio"), NotNull]
        public string IdServicio
        {
            get => _idServicio;
            set
            {
                if (string.Equals(_idServicio, value, StringComparison.Ordinal))
                    return;

                _idServicio = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The path is stored exactly as given. Nothing here checks that it is well formed or
        /// points to a file, and the ordinal comparison treats "A.mp4" and "a.mp4" as different.
        /// </summary>
        [Column("path"), NotNull]
        public string Path
        {
            get => _path;
            set
            {
                if (string.Equals(_path, value, StringComparison.Ordinal))
                    return;

                _path = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The media type is free text rather than an enum, so any non-null string is accepted,
        /// while null fails the NotNull constraint on insert.
        /// </summary>
        [Column("tipoMedio"), NotNull]
        public string TipoMedio
        {
            get => _tipoMedio;
            set
            {
                if (string.Equals(_tipoMedio, value, StringComparison.Ordinal))
                    return;

                _tipoMedio = value;
                OnPropertyChanged();
            }
        }

        [Column("descripcion")]
        public string Descripcion
        {
            get => _descripcion;
            set
            {
                if (string.Equals(_descripcion, value, StringComparison.Ordinal))
                    return;

                _descripcion = value;
                OnPropertyChanged();
            }
        }
    }
}
