/*
 * SQLite row for a category list, keyed by a caller-supplied string id and tied to a group,
 * client, optional sub-client and service. Each property maps to a lower-camel column through
 * sqlite-net attributes. Like the other Entity models, each setter calls the inherited
 * OnPropertyChanged only when an ordinal comparison finds a new value.
 */
using NordeZa.Models.Base;
using System;
using SQLite;

namespace NordeZa.Models.ListasDeCategorias
{
    [Table("ListasCategorias")]
    public class ListasCategorias : Entity
    {
        private string _idListaCategoria;
        private string _idGrupo;
        private string _idCliente;
        private string _idSubCliente;
        private string _idServicio;
        private string _nombre;

        /// <summary>
        /// The key has no AutoIncrement, so the string id must be set before inserting, and a plain
        /// insert of an id already in the table fails.
        /// </summary>
        [PrimaryKey]
        [Column("idListaCategoria"), NotNull]
        public string IdListaCategoria
        {
            get => _idListaCategoria;
            set
            {
                if (string.Equals(_idListaCategoria, value, StringComparison.Ordinal))
                    return;

                _idListaCategoria = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NotNull columns reject a row whose value is still null, so group, client, service and
        /// name must all be set before saving.
        /// </summary>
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
        /// This is the only id here without NotNull, so a list with no sub-client is saved with
        /// null.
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

        [Column("nombre"), NotNull]
        public string Nombre
        {
            get => _nombre;
            set
            {
                if (string.Equals(_nombre, value, StringComparison.Ordinal))
                    return;

                _nombre = value;
                OnPropertyChanged();
            }
        }

    }


}
