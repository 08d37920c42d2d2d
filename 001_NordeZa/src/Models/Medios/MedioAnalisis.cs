/*
 * SQLite link row that places one media item inside one analysis, keyed by its own string id and
 * carrying an order and an optional offset. All five values are strings, and each setter skips
 * ordinally equal values before calling the inherited OnPropertyChanged.
 */
using NordeZa.Models.Base;
using System;
using SQLite;

namespace NordeZa.Models.Medios
{
    [Table("MediosAnalisis")]
    public class MedioAnalisis : Entity
    {
        private string _idMediosAnalisis;
        private string _idAnalisis;
        private string _idMedio;
        private string _orden;
        private string _offset;

        [PrimaryKey, Column("idMediosAnalisis")]
        public string IdMediosAnalisis
        {
            get => _idMediosAnalisis;
            set
            {
                if (string.Equals(_idMediosAnalisis, value, StringComparison.Ordinal))
                    return;

                _idMediosAnalisis = value;
                OnPropertyChanged();
            }
        }

        [Column("idAnalisis"), NotNull]
        public string IdAnalisis
        {
            get => _idAnalisis;
            set
            {
                if (string.Equals(_idAnalisis, value, StringComparison.Ordinal))
                    return;

                _idAnalisis = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No uniqueness is declared on this column together with IdAnalisis, so the same medium
        /// can be linked to one analysis more than once.
        /// </summary>
        [Column("idMedio"), NotNull]
        public string IdMedio
        {
            get => _idMedio;
            set
            {
                if (string.Equals(_idMedio, value, StringComparison.Ordinal))
                    return;

                _idMedio = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Order is stored as text, so sorting by it is lexical: "10" comes before "2", while
        /// equal-width values such as "02" and "10" keep numeric order.
        /// </summary>
        [Column("orden"), NotNull]
        public string Orden
        {
            get => _orden;
            set
            {
                if (string.Equals(_orden, value, StringComparison.Ordinal))
                    return;

                _orden = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Apart from the key, this is the only column without NotNull, so a row may omit its
        /// offset.
        /// </summary>
        [Column("offset")]
        public string Offset
        {
            get => _offset;
            set
            {
                if (string.Equals(_offset, value, StringComparison.Ordinal))
                    return;

                _offset = value;
                OnPropertyChanged();
            }
        }
    }
}
