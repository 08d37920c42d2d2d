/*
 * Popup entry holding one Nombre; an assignment notifies only if the text differs ordinally, so
 * "a" over "A" still notifies.
 */
using NordeZa.Models.Base;
using System;

namespace NordeZa.Models
{
    public class NacionalidadPopup : Entity
    {
        private string _Nombre;
        public string Nombre
        {
            get => _Nombre;
            set
            {
                if (string.Equals(_Nombre, value, StringComparison.Ordinal))
                    return;

                _Nombre = value;
                NotifyPropertyChanged(nameof(Nombre));
            }
        }
    }
}
