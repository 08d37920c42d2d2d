/*
 * Bindable text block for a slide: text, alignment, font size, font color and background color.
 * Each value is stored through a setter that skips equal values and otherwise calls the inherited
 * OnPropertyChanged. Colors are kept as plain strings.
 */
using NordeZa.Models.Base;
using NordeZa.Utils;
using System;

namespace NordeZa.Models.InternalModels
{
    public class TextosDiapo : Entity
    {
        public string Texto {
            get => _Texto;
            set
            {
                // Assigning null while the text is "" is not an ordinal match, so null is stored
                // and a notification is raised.
                if (string.Equals(_Texto, value, StringComparison.Ordinal))
                    return;

                _Texto = value;
                OnPropertyChanged();
            }
        }

        public DiapoTextAlign posicion
        {
            get => _posicion;
            set
            {
                if (_posicion == value)
                    return;

                _posicion = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// There is no range check, so zero or negative sizes are stored as given.
        /// </summary>
        public int fontSize
        {
            get => _fontSize;
            set
            {
                if (_fontSize == value)
                    return;

                _fontSize = value;
                OnPropertyChanged();
            }
        }
        public string fontColor
        {
            get => _fontColor;
            set
            {
                if (string.Equals(_fontColor, value, StringComparison.Ordinal))
                    return;

                _fontColor = value;
                OnPropertyChanged();
            }
        }



        public string bgColor
        {
            get => _bgColor;
            set
            {
                if (string.Equals(_bgColor, value, StringComparison.Ordinal))
                    return;

                _bgColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Field initializers give a fresh block empty text, TopLeft alignment, size 14, a "black"
        /// font and an empty background, without raising notifications.
        /// </summary>
        private string _Texto = "";
        private DiapoTextAlign _posicion = DiapoTextAlign.TopLeft;
        private int _fontSize = 14;
        private string _fontColor = "black";
        private string _bgColor = "";


    }
}
