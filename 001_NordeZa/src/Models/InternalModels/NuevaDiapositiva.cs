/*
 * Bindable name and image pair built on Entity. Each setter returns early when the new string is
 * ordinally equal to the stored one, and otherwise stores it and calls the inherited
 * OnPropertyChanged.
 */
using System;
using NordeZa.Models.Base;

namespace NordeZa.Models.InternalModels
{
    public class NuevaDiapositiva : Entity
    {
        private string _Name;
        private string _Image;

        public string Name { get => _Name;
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

    }
}
