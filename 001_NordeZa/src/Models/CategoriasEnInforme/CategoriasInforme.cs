/*
 * Maps one row of the CategoriasInforme table through sqlite-net, joining by string id a record of
 * type Informe and one of type ListasCategorias. Both ids are required text columns tagged with
 * [ForeignKey] for SQLite-Net Extensions. Each id has beside it a List tagged [OneToMany], which
 * that library loads and stores as a relationship rather than as a column. All setters skip equal
 * values and otherwise store the value and call the inherited RaisePropertyChanged.
 */
using System;
using System.Collections.Generic;
using NordeZa.Models.Base;
using SQLite;
using SQLiteNetExtensions.Attributes;
using NordeZa.Models.Informes;
using NordeZa.Models.ListasDeCategorias;

namespace NordeZa.Models.CategoriasEnInforme
{
    [Table("CategoriasInforme")]
    public class CategoriasInforme : Entity
    {
        /// <summary>
        /// String primary key without AutoIncrement; the caller supplies it before insert, and a
        /// duplicate conflicts with an existing row.
        /// </summary>
        string idCategoriasInforme;
        /// <summary>Obtiene o establece el IdCategoriasInforme</summary>
        /// <value>El IdCategoriasInforme</value>
        [PrimaryKey]
        [Column("idCategoriasInforme")]
        [NotNull]
        public string IdCategoriasInforme
        {
            get => idCategoriasInforme;
            set
            {
                // Ordinal test: a case-only difference counts as a change, and null over null does
                // not.
                if (String.Equals(idCategoriasInforme, value, StringComparison.Ordinal)) return;
                idCategoriasInforme = value;
                RaisePropertyChanged(nameof(IdCategoriasInforme));
            }
        }

        /// <summary>
        /// Required text column whose [ForeignKey] names Informe as the related type.
        /// </summary>
        string idInforme;
        /// <summary>Obtiene o establece el IdInforme</summary>
        /// <value>El IdInforme</value>
        [ForeignKey(typeof(Informe))]
        [Column("idInforme") ]
        [NotNull]
        public string IdInforme
        {
            get => idInforme;
            set
            {
                if (String.Equals(idInforme, value, StringComparison.Ordinal)) return;
                idInforme = value;
                RaisePropertyChanged(nameof(IdInforme));
            }
        }

        /// <summary>
        /// Relationship list managed by SQLite-Net Extensions; it has no column of its own.
        /// </summary>
        List<Informe> informes;
        [OneToMany]
        public List<Informe> Informes
        {
            get => informes;
            set
            {
                // Reference equality for List: replacing it with an equal-looking new list still
                // notifies, and mutating the held list notifies nothing.
                if (Equals(informes, value)) return;
                informes = value;
                RaisePropertyChanged(nameof(Informes));
            }
        }

        /// <summary>
        /// Required text column tied to ListasCategorias through [ForeignKey].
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
                // Same reference-based guard as Informes.
                if (Equals(listasCategorias, value)) return;
                listasCategorias = value;
                RaisePropertyChanged(nameof(ListasCategorias));
            }
        }
    }
}
