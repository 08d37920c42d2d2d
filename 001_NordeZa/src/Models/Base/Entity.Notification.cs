/*
 * Base partial class for the persisted models. It provides the PropertyChanged event, a protected
 * raiser that derived setters such as BackWork's call, and the archive fields shared by every
 * table. The AddINotifyPropertyChangedInterface attribute lets the PropertyChanged weaver add
 * notifications to auto-properties such as Archivado. IsSelected is kept out of both storage and
 * JSON.
 */
using System;
using PropertyChanged;

namespace NordeZa.Models.Base
{
    using SQLite;
    using Newtonsoft.Json;
    using System.ComponentModel;

    [AddINotifyPropertyChangedInterface]
    public partial class Entity : INotifyPropertyChanged
    {
        /// <summary>
        /// Event que se lanza cuando cambia el valor de una propiedad
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged; // Event que se lanza cuando cambia el valor de una propiedad

        #region Campos del Objeto

        /// <summary>
        /// NotNull matches the non-nullable bool, so every row has an explicit archived state.
        /// </summary>
        [Column("archivado"), NotNull]
        public bool Archivado { get; set; }

        /// <summary>
        /// The archive date is kept as a string, so its format is whatever the code that writes it
        /// uses, and it is never parsed here.
        /// </summary>
        private string _strFchArchivado;
        [Column("fechaArchivado")]
        public string FechaArchivado
        {
            get { return _strFchArchivado; }
            set
            {
                if (String.Equals(_strFchArchivado, value, StringComparison.Ordinal))
                    return;
                _strFchArchivado = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FechaArchivado)));
            }
        }


        /// <summary>
        /// IsSelected is excluded from both SQLite and JSON, so it only holds in-memory selection
        /// state and is lost on reload.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public bool IsSelected { get; set; }

        #endregion /Campos del Objeto

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // With no subscribers the event is null and the call does nothing, so setters can
            // raise changes before any binding is attached.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
