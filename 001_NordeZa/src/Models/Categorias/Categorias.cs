/*
 * Maps one row of the Categorias table through sqlite-net: an int primary key, three further int
 * ids and a bool named Local. Each setter skips a value equal to the stored one and otherwise
 * stores it and calls the inherited RaisePropertyChanged with its own property name. As a result,
 * a listener hears once per real change and never for a repeated assignment.
 */
using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.Categorias
{
    [Table("Categorias")]
    public class Categorias : Entity
    {
        /// <summary>
        /// Int primary key without AutoIncrement: the assigned value, 0 if never set, is the one
        /// written, so each row needs a distinct IdCategoria before insert or the key conflicts.
        /// </summary>
        int idCategoria;
        /// <summary>Obtiene o establece el IdCategoria</summary>
        /// <value>El IdCategoria</value>
        [PrimaryKey]
        [Column("idCategoria")]
        [NotNull]
        public int IdCategoria
        {
            get => idCategoria;
            set
            {
                if (idCategoria == value) return;
                idCategoria = value;
                RaisePropertyChanged(nameof(IdCategoria));
            }
        }

        /// <summary>
        /// Required int id; as a value type it can never be null, and 0 is stored if it is left
        /// unset.
        /// </summary>
        int idDisciplinaDeportiva;
        /// <summary>Obtiene o establece el IdDisciplinaDeportiva</summary>
        /// <value>El IdDisciplinaDeportiva</value>
        [Column("idDisciplinaDeportiva")]
        [NotNull]
        public int IdDisciplinaDeportiva
        {
            get => idDisciplinaDeportiva;
            set
            {
                if (idDisciplinaDeportiva == value) return;
                idDisciplinaDeportiva = value;
                RaisePropertyChanged(nameof(IdDisciplinaDeportiva));
            }
        }

        int idTipoCategoria;
        /// <summary>Obtiene o establece el IdTipoCategoria</summary>
        /// <value>El IdTipoCategoria</value>
        [Column("idTipoCategoria")]
        [NotNull]
        public int IdTipoCategoria
        {
            get => idTipoCategoria;
            set
            {
                if (idTipoCategoria == value) return;
                idTipoCategoria = value;
                RaisePropertyChanged(nameof(IdTipoCategoria));
            }
        }

        int idLiteral;
        /// <summary>Obtiene o establece el IdLiteral</summary>
        /// <value>El IdLiteral</value>
        [Column("idLiteral")]
        [NotNull]
        public int IdLiteral
        {
            get => idLiteral;
            set
            {
                if (idLiteral == value) return;
                idLiteral = value;
                RaisePropertyChanged(nameof(IdLiteral));
            }
        }

        /// <summary>
        /// Plain bool column defaulting to false; setting false on a fresh instance raises nothing
        /// because the guard sees no change.
        /// </summary>
        bool local;
        /// <summary>Obtiene o establece el Local</summary>
        /// <value>El Local</value>
        [Column("local")]
        public bool Local
        {
            get => local;
            set
            {
                // Only a true change between false and true stores the value and notifies.
                if (local == value) return;
                local = value;
                RaisePropertyChanged(nameof(Local));
            }
        }
    }
}
