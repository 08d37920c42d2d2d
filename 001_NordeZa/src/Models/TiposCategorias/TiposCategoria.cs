/*
 * Maps the TiposCategorias table to a change-notifying model. Each setter returns early on an
 * equal value; otherwise it stores the value and raises PropertyChanged with the property's name.
 * Column names are given explicitly in lower camel case, so renaming a property does not rename
 * its column. IdTipoCategoria is the primary key, and every string column except idSubCliente is
 * NOT NULL.
 */
using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.TiposCategorias
{
    [Table("TiposCategorias")]
    public class TiposCategoria : Entity
    {
        #region Fields

        private int _IdTipoCategoria;
        private string _IdGrupo;
        private string _IdCliente;
        private string _IdSubCliente;
        private string _IdServicio;
        private string _Tipo;

        #endregion

        #region Properties

        /// <summary>
        /// Primary key of the table, yet Entity's Equals and GetHashCode look at Id instead. Two
        /// rows with the same IdTipoCategoria but Id 0 fall back to base equality.
        /// </summary>
        [PrimaryKey, Column("idTipoCategoria"), NotNull]
        public int IdTipoCategoria
        {
            get => _IdTipoCategoria;
            set
            {
                // Returning on an equal value keeps bindings from refreshing when the same id is
                // assigned again.
                if (_IdTipoCategoria == value)
                    return;

                _IdTipoCategoria = value;
                NotifyPropertyChanged(nameof(IdTipoCategoria));
            }
        }

        [Column("idGrupo"), NotNull]
        public string IdGrupo
        {
            get => _IdGrupo;
            set
            {
                // Ordinal compare: a change of case alone, "A" to "a", counts as new and notifies;
                // null over null does not.
                if (string.Equals(_IdGrupo, value, System.StringComparison.Ordinal))
                    return;

                _IdGrupo = value;
                NotifyPropertyChanged(nameof(IdGrupo));
            }
        }

        [Column("idCliente"), NotNull]
        public string IdCliente
        {
            get => _IdCliente;
            set
            {
                if (string.Equals(_IdCliente, value, System.StringComparison.Ordinal))
                    return;

                _IdCliente = value;
                NotifyPropertyChanged(nameof(IdCliente));
            }
        }

        /// <summary>
        /// The only string column without NotNull, so a null IdSubCliente can be stored.
        /// </summary>
        [Column("idSubCliente")]
        public string IdSubCliente
        {
            get => _IdSubCliente;
            set
            {
                if (string.Equals(_IdSubCliente, value, System.StringComparison.Ordinal))
                    return;

                _IdSubCliente = value;
                NotifyPropertyChanged(nameof(IdSubCliente));
            }
        }

        [Column("idServicio"), NotNull]
        public string IdServicio
        {
            get => _IdServicio;
            set
            {
                if (string.Equals(_IdServicio, value, System.StringComparison.Ordinal))
                    return;

                _IdServicio = value;
                NotifyPropertyChanged(nameof(IdServicio));
            }
        }

        [Column("tipo"), NotNull]
        public string Tipo
        {
            get => _Tipo;
            set
            {
                if (string.Equals(_Tipo, value, System.StringComparison.Ordinal))
                    return;

                _Tipo = value;
                NotifyPropertyChanged(nameof(Tipo));
            }
        }

        #endregion
    }
}
