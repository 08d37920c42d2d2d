/*
 * Maps one row of the DiaposInforme table through sqlite-net, linking one Informe record to one
 * Diapo record by their string ids. Each id is a required text column tagged [ForeignKey], and
 * beside it sits a [ManyToOne] object property that SQLite-Net Extensions resolves through the
 * foreign key naming the same type. Every setter returns early on an equal value and otherwise
 * stores it and calls the inherited RaisePropertyChanged. Changing an id does not update the
 * matching object property, or the reverse, within this class.
 */
using System;
using NordeZa.Models.Base;
using SQLite;
using SQLiteNetExtensions.Attributes;
using NordeZa.Models.Diapos;
using NordeZa.Models.Informes;

namespace NordeZa.Models.DiaposEnInforme
{
    [Table("DiaposInforme")]
    public class DiaposInforme : Entity
    {
        /// <summary>
        /// String primary key without AutoIncrement, so it is assigned before insert; a repeated
        /// value conflicts on the key.
        /// </summary>
        string idDiaposInforme;
        /// <summary>Obtiene o establece el IdDiaposInforme</summary>
        /// <value>El IdDiaposInforme</value>
        [PrimaryKey]
        [Column("idDiaposInforme")]
        [NotNull]
        public string IdDiaposInforme
        {
            get => idDiaposInforme;
            set
            {
                if (String.Equals(idDiaposInforme, value, StringComparison.Ordinal)) return;
                idDiaposInforme = value;
                RaisePropertyChanged(nameof(IdDiaposInforme));
            }
        }
        /// <summary>
        /// Required text column; its [ForeignKey] on Informe is what lets SQLite-Net Extensions
        /// pair it with the Informe property below.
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
        /// Related object, not a column; sqlite-net ignores it and SQLite-Net Extensions fills it
        /// from IdInforme.
        /// </summary>
        Informe informe;

        /// <summary>Obtiene o establece el Informe</summary>
        /// <value>El Informe</value>
        [ManyToOne]
        public Informe Informe
        {
            get => informe;
            set
            {
                // Static Equals treats two nulls as equal and returns early; with both values
                // non-null it defers to Informe's own Equals.
                if (Equals(informe, value)) return;
                informe = value;
                RaisePropertyChanged(nameof(Informe));
            }
        }

        /// <summary>
        /// Required text column paired through [ForeignKey] with the Diapo property below.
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
        /// Related Diapo object, filled by SQLite-Net Extensions from IdDiapo rather than stored
        /// here.
        /// </summary>
        Diapo diapo;

        /// <summary>Obtiene o establece el Diapo</summary>
        /// <value>El Diapo</value>
        [ManyToOne]
        public Diapo Diapo
        {
            get => diapo;
            set
            {
                // Same static Equals guard as Informe, so null over null raises nothing.
                if (Equals(diapo, value)) return;
                diapo = value;
                RaisePropertyChanged(nameof(Diapo));
            }
        }
    }
}
