/*
 * Maps one row of the CategoriasAccion table through sqlite-net and holds three pairs of
 * identifiers, each a string property ending in Cliente beside an int or nullable int of similar
 * name. Every setter follows one pattern: it compares the incoming value with the stored one,
 * returns early when they are equal, and otherwise stores the value and calls the inherited
 * RaisePropertyChanged with the property's own name. Only the string IdCategoriasAccionCliente is
 * the primary key; the other ids are plain columns.
 */
using System;
using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.Categorias
{
    [Table("CategoriasAccion")]
    public class CategoriaAccion : Entity
    {
        /// <summary>
        /// Backing field of the primary key; with no AutoIncrement attribute the caller must assign
        /// it before insert, and two rows carrying the same string conflict on the key.
        /// </summary>
        string idCategoriasAccionCliente;
        /// <summary>Obtiene o establece el IdCategoriasAccionCliente</summary>
        /// <value>El IdCategoriasAccionCliente</value>
        [PrimaryKey]
        [Column("idCategoriasAccionCliente")]
        [NotNull]
        public string IdCategoriasAccionCliente
        {
            get => idCategoriasAccionCliente;
            set
            {
                // Ordinal comparison counts case, so assigning "AB" over "ab" stores the value and
                // notifies, while null over null or identical text returns without notifying.
                if (String.Equals(idCategoriasAccionCliente, value, StringComparison.Ordinal)) return;
                idCategoriasAccionCliente = value;
                RaisePropertyChanged(nameof(IdCategoriasAccionCliente));
            }
        }

        /// <summary>
        /// Int column: if never set it holds 0, and that 0 is what gets written.
        /// </summary>
        int idCategoriasAccion;
        /// <summary>Obtiene o establece el IdCategoriasAccion</summary>
        /// <value>El IdCategoriasAccion</value>
        [Column("idCategoriasAccion")]
        public int IdCategoriasAccion
        {
            get => idCategoriasAccion;
            set
            {
                // Int guard: 7 over 7 returns early, while 7 to 8 stores the value and raises
                // exactly one notification.
                if (idCategoriasAccion == value) return;
                idCategoriasAccion = value;
                RaisePropertyChanged(nameof(IdCategoriasAccion));
            }
        }

        string idAccionCliente;
        /// <summary>Obtiene o establece el IdAccionCliente</summary>
        /// <value>El IdAccionCliente</value>
        [Column("idAccionCliente")]
        [NotNull]
        public string IdAccionCliente
        {
            get => idAccionCliente;
            set
            {
                if (String.Equals(idAccionCliente, value, StringComparison.Ordinal)) return;
                idAccionCliente = value;
                RaisePropertyChanged(nameof(IdAccionCliente));
            }
        }

        /// <summary>
        /// Required int paired with the string IdAccionCliente; as a value type it can never be
        /// null when the row is written.
        /// </summary>
        int idAccion;
        /// <summary>Obtiene o establece el IdAccion</summary>
        /// <value>El IdAccion</value>
        [Column("idAccion")]
        [NotNull]
        public int IdAccion
        {
            get => idAccion;
            set
            {
                if (idAccion == value) return;
                idAccion = value;
                RaisePropertyChanged(nameof(IdAccion));
            }
        }

        string idCategoriasListaCliente;
        /// <summary>Obtiene o establece el IdCategoriasListaCliente</summary>
        /// <value>El IdCategoriasListaCliente</value>
        [Column("idCategoriasListaCliente")]
        [NotNull]
        public string IdCategoriasListaCliente
        {
            get => idCategoriasListaCliente;
            set
            {
                if (String.Equals(idCategoriasListaCliente, value, StringComparison.Ordinal)) return;
                idCategoriasListaCliente = value;
                RaisePropertyChanged(nameof(IdCategoriasListaCliente));
            }
        }

        /// <summary>
        /// Nullable int backing field; it starts as null rather than 0.
        /// </summary>
        int? idCategoriasLista;
        /// <summary>Obtiene o establece el IdCategoriasLista</summary>
        /// <value>El IdCategoriasLista</value>
        [Column("idCategoriasLista")]
        [NotNull]
        public int? IdCategoriasLista
        {
            get => idCategoriasLista;
            set
            {
                // Nullable.Equals treats null and 0 as different, so moving from null to 0 stores
                // and notifies, while null to null or 3 to 3 returns early.
                if (Nullable.Equals(idCategoriasLista, value)) return;
                idCategoriasLista = value;
                RaisePropertyChanged(nameof(IdCategoriasLista));
            }
        }
    }
}
