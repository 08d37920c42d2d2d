/*
 * Popup row with a single Nombre; its setter raises a change notification only when the new text
 * differs by ordinal comparison.
 */
using NordeZa.Models.Base;
using System;

namespace NordeZa.Models
{
    public class EquipoPopup : Entity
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
