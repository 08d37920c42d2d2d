/*
 * Maps one row of the CategoriasDiapo table, which carries a string id for a Diapo record and a
 * string id for a ListasCategorias record. Each of those ids is tagged as a foreign key for
 * SQLite-Net Extensions. Beside each id sits a List tagged [OneToMany], a relationship property
 * that the library fills and saves rather than a column of this table. Every property shares the
 * compare, store and notify setter pattern.
 */
using System;
using System.Collections.Generic;
using NordeZa.Models.Base;
using SQLite;
using SQLiteNetExtensions.Attributes;
using NordeZa.Models.Diapos;
using NordeZa.Models.ListasDeCategorias;

namespace NordeZa.Models.CategoriasEnDiapo
{
    [Table("CategoriasDiapo")]
    public class CategoriasDiapo : Entity
    {
        /// <summary>
        /// String primary key with no AutoIncrement, so it must be assigned before insert; a
        /// repeated value collides on the key.
        /// </summary>
        string idCategoriasDiapo;
        /// <summary>Obtiene o establece el IdCategoriasDiapo</summary>
        /// <value>El IdCategoriasDiapo</value>
        [PrimaryKey]
        [Column("idCategoriasDiapo")]
        [NotNull]

        public string IdCategoriasDiapo
        {
            get => idCategoriasDiapo;
            set
            {
                // Ordinal, case-counting comparison: "X1" over "x1" notifies, while null over null
                // returns early.
                if (String.Equals(idCategoriasDiapo, value, StringComparison.Ordinal)) return;
                idCategoriasDiapo = value;
                RaisePropertyChanged(nameof(IdCategoriasDiapo));
            }
        }
        /// <summary>
        /// Required text column; [ForeignKey] names Diapo as the related type for SQLite-Net
        /// Extensions.
        /// </summary>
        string idDiapo;
        /// <summary>Obtiene o establece el IdDiapo</summary>
        /// <value>El IdDiapo</value>
        [ForeignKey(typeof(Diapo))]
        [Column("idDiapo")]
        [NotNull]
        public string IdDiapo
        {
            get => idDiapo;
            set
            {
                if (String.Equals(idDiapo, value, StringComparison.Ordinal)) return;
                idDiapo = value;
                RaisePropertyChanged(nameof(IdDiapo));
            }
        }
        /// <summary>
        /// Relationship list, not a column; sqlite-net itself ignores it and only SQLite-Net
        /// Extensions reads or writes it.
        /// </summary>
        List<Diapo> diapos;
        [OneToMany]
        public List<Diapo> Diapos
        {
            get => diapos;
            set
            {
                // List does not override Equals, so this compares references: assigning a new list
                // with the same items stores it and notifies, while adding to the current list in
                // place raises nothing.
                if (Equals(diapos, value)) return;
                diapos = value;
                RaisePropertyChanged(nameof(Diapos));
            }
        }

        /// <summary>
        /// Required text column pointing at the ListasCategorias type through [ForeignKey].
        /// </summary>
        string idListaCategoria;
        /// <summary>Obtiene o establece el IdListaCategoria</summary>
        /// <value>El IdListaCategoria</value>
        [ForeignKey(typeof(ListasCategorias))]
        [Column("idListaCategoria")]
        [NotNull]
        public string IdListaCategoria
        {
            get => idListaCategoria;
            set
            {
                if (String.Equals(idListaCategoria, value, StringComparison.Ordinal)) return;
                idListaCategoria = value;
                RaisePropertyChanged(nameof(IdListaCategoria));
            }
        }
        List<ListasCategorias> listasCategorias;
        [OneToMany]
        public List<ListasCategorias> ListasCategorias
        {
            get => listasCategorias;
            set
            {
                // Same reference test as Diapos: an in-place change to the held list goes
                // unnoticed by this setter.
                if (Equals(listasCategorias, value)) return;
                listasCategorias = value;
                RaisePropertyChanged(nameof(ListasCategorias));
            }
        }
    }
}
