/*
 * Maps a country row as a change-notifying Entity. The row holds Spanish and English country
 * names, Spanish and English nationality labels, an order number and a language value. It has no
 * Table attribute, so sqlite-net names its table after the class, "Pais". Each setter uses ordinal
 * or integer equality and calls OnPropertyChanged with its EntityProperty key only on a real
 * change. All seven columns are NotNull, and the string country id is the primary key.
 */
using System;
using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.Paises
{
    public class Pais : Entity
    {
        #region Atributos
        /// <summary>
        /// The text primary key is assigned by the caller, not generated, and a duplicate value
        /// fails on insert.
        /// </summary>
        string idPais;
        string pais_es;
        string pais_en;
        string nacionalidad_es;
        string nacionalidad_en;
        int orden;
        string idioma;
        #endregion

        #region Propiedades

      

        [Column("idPais"), NotNull]
        [PrimaryKey]
        public string IdPais
        {
            get { return idPais; }
            set
            {
                if (string.Equals(idPais, value, StringComparison.Ordinal))
                    return;

                idPais = value;
                OnPropertyChanged(EntityProperty.IdPais);
            }
        }

        /// <summary>
        /// Property and column names differ here ("paises", "paisen", "nacionalidadES"). Raw SQL
        /// must use the column names, while sqlite-net LINQ queries use the property names.
        /// </summary>
        [Column("paises"), NotNull]
        public string PaisES
        {
            get { return pais_es; }
            set
            {
                // Ordinal comparison, so accents or case changes count as a new value and notify.
                if (string.Equals(pais_es, value, StringComparison.Ordinal))
                    return;

                pais_es = value;
                OnPropertyChanged(EntityProperty.PaisES);
            }
        }

        [Column("paisen"), NotNull]
        public string PaisEN
        {
            get { return pais_en; }
            set
            {
                if (string.Equals(pais_en, value, StringComparison.Ordinal))
                    return;

                pais_en = value;
                OnPropertyChanged(EntityProperty.PaisEN);
            }
        }

        [Column("nacionalidadES"), NotNull]
        public string NacionalidadES
        {
            get { return nacionalidad_es; }
            set
            {
                if (string.Equals(nacionalidad_es, value, StringComparison.Ordinal))
                    return;

                nacionalidad_es = value;
                OnPropertyChanged(EntityProperty.NacionalidadES);
            }
        }

        [Column("nacionalidadEN"), NotNull]
        public string NacionalidadEN
        {
            get { return nacionalidad_en; }
            set
            {
                if (string.Equals(nacionalidad_en, value, StringComparison.Ordinal))
                    return;

                nacionalidad_en = value;
                OnPropertyChanged(EntityProperty.NacionalidadEN);
            }
        }

        /// <summary>
        /// NotNull on an int only means a new object inserts 0 unless Orden is set.
        /// </summary>
        [Column("orden"), NotNull]
        public int Orden
        {
            get { return orden; }
            set
            {
                if (orden == value)
                    return;

                orden = value;
                OnPropertyChanged(EntityProperty.Orden);
            }
        }

        [Column("idioma"), NotNull]
        public string Idioma
        {
            get { return idioma; }
            set
            {
                // The language value is compared ordinally like the other strings, so "es" and
                // "ES" are different values.
                if (string.Equals(idioma, value, StringComparison.Ordinal))
                    return;

                idioma = value;
                OnPropertyChanged(EntityProperty.Idioma);
            }
        }

        #endregion
    }
}
