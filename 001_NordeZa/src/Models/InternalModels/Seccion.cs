/*
 * Bindable section entry holding an id, name, image, enabled flag, opacity and order. Every setter
 * returns early on an equal value, and otherwise stores it and calls the inherited
 * OnPropertyChanged, so listeners hear only real changes. Id and order start at 0, and the strings
 * start as null.
 */
using NordeZa.Models.Base;
using System;

namespace NordeZa.Models.InternalModels
{
    public class Seccion: Entity
    {
        private int _idSeccion;
        private string _Name;
        private string _Image;
        private int _Orden;

        public int idSeccion {
            get => _idSeccion;
            set
            {
                if (_idSeccion == value)
                    return;

                _idSeccion = value;
                OnPropertyChanged();
            }
        }
        public string Name
        {
            get => _Name;
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return;

                _Name = value;
                OnPropertyChanged();
            }
        }

        public string Image
        {
            get => _Image;
            set
            {
                if (string.Equals(_Image, value, StringComparison.Ordinal))
                    return;

                _Image = value;
                OnPropertyChanged();
            }
        }

        public bool Enabled
        {
            get => _Enabled;
            set
            {
                if (_Enabled == value)
                    return;

                _Enabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Exact float equality is used here, so setting 0.5f and then 0.5000001f counts as a
        /// change and notifies.
        /// </summary>
        public float Opacity
        {
            get => _Opacity;
            set
            {
                if (_Opacity == value)
                    return;

                _Opacity = value;
                OnPropertyChanged();
            }
        }

        public int Orden
        {
            get => _Orden;
            set
            {
                if (_Orden == value)
                    return;

                _Orden = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These initializers give a new section Enabled true and Opacity 1 without going through a
        /// setter, so no notification fires for those starting values.
        /// </summary>
        private bool _Enabled = true;
        private float _Opacity = 1f;

    }
}
