/*
 * Maps the TiposListas table to a change-notifying model built like TiposCategoria. Each setter
 * returns early when the value is unchanged; otherwise it stores the value and raises
 * PropertyChanged with the property's name. IdTipoLista is the primary key, and all columns are
 * NOT NULL.
 */
using NordeZa.Models.Base;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace NordeZa.Models.TiposListas
{
    [Table("TiposListas")]
    public class TiposListas : Entity
    {
        #region Fields

        private int _IdTipoLista;
        private string _Descripcion;
        private int _IdDisciplina;
        private string _ValorTipoLista;
        private int _IdTipoCategoria;
        private bool _Activo;
        #endregion

        #region Properties

        [PrimaryKey, Column("idTipoLista"), NotNull]
        public int IdTipoLista
        {
            get => _IdTipoLista;
            set
            {
                // Int compare: assigning 7 over 7 returns here with no notification.
                if (_IdTipoLista == value)
                    return;

                _IdTipoLista = value;
                NotifyPropertyChanged(nameof(IdTipoLista));
            }
        }

        [Column("descripcion"), NotNull]
        public string Descripcion
        {
            get => _Descripcion;
            set
            {
                // Ordinal string comparison, so "Lista" to "lista" notifies.
                if (string.Equals(_Descripcion, value, System.StringComparison.Ordinal))
                    return;

                _Descripcion = value;
                NotifyPropertyChanged(nameof(Descripcion));
            }
        }

        [Column("idDisciplina"), NotNull]
        public int IdDisciplina
        {
            get => _IdDisciplina;
            set
            {
                if (_IdDisciplina == value)
                    return;

                _IdDisciplina = value;
                NotifyPropertyChanged(nameof(IdDisciplina));
            }
        }

        /// <summary>
        /// Text column marked NOT NULL, so inserting a row with ValorTipoLista still null is
        /// rejected by the database.
        /// </summary>
        [Column("valorTipoLista"), NotNull]
        public string ValorTipoLista
        {
            get => _ValorTipoLista;
            set
            {
                if (string.Equals(_ValorTipoLista, value, System.StringComparison.Ordinal))
                    return;

                _ValorTipoLista = value;
                NotifyPropertyChanged(nameof(ValorTipoLista));
            }
        }

        [Column("idTipoCategoria"), NotNull]
        public int IdTipoCategoria
        {
            get => _IdTipoCategoria;
            set
            {
                if (_IdTipoCategoria == value)
                    return;

                _IdTipoCategoria = value;
                NotifyPropertyChanged(nameof(IdTipoCategoria));
            }
        }

        /// <summary>
        /// Column name starts with a capital A, unlike the other lower camel case columns in this
        /// table. SQLite matches identifiers without regard to case, so queries naming activo still
        /// find it.
        /// </summary>
        [Column("Activo"), NotNull]
        public bool Activo
        {
            get => _Activo;
            set
            {
                if (_Activo == value)
                    return;

                _Activo = value;
                NotifyPropertyChanged(nameof(Activo));
            }
        }

        #endregion
    }
}
