/*
 * Stores the progress of a background job as a row in the BackWorks SQLite table and exposes it
 * for data binding. Every stored setter first compares with the current value and returns early,
 * so an event is only raised on a real change. Changes then go through OnPropertyChanged from the
 * base Entity. Setters whose value feeds a computed property also raise an event for that
 * property: ValorProgreso depends on totals and processed items, and Activa depends on pending
 * items. The two computed properties are marked Ignore, so they are derived on each read and never
 * stored.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using PropertyChanged;

namespace NordeZa.Models.BackWorks
{
    using SQLite;
    using NordeZa.Utils;
    using NordeZa.Models.Base;

    [Table("BackWorks")]
    public class BackWork : Entity
    {
        private int _idBackWork;
        /// <summary>
        /// SQLite assigns this key on insert, so a new job should be inserted with the default 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Column("idBackWork")]
        public int IdBackWork
        {
            get { return _idBackWork; }
            set
            {
                if (_idBackWork == value)
                    return;
                _idBackWork = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IdBackWork)));
            }
        }

        private DateTime _dtgFechaInicio;
        [Column("fechaInicio")]
        public DateTime FechaInicio
        {
            get { return _dtgFechaInicio; }
            set
            {
                // Uses DateTime equality, which compares ticks, so two values that differ only in
                // Kind count as equal and raise no event.
                if (DateTime.Equals(_dtgFechaInicio, value))
                    return;
                _dtgFechaInicio = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FechaInicio)));
            }
        }

        private int _nElementosTotales;
        [Column("elementosTotales")]
        public int ElementosTotales
        {
            get { return _nElementosTotales; }
            set
            {
                if (_nElementosTotales == value) return;
                _nElementosTotales = value;
                // ValorProgreso has no setter of its own, so this setter must raise its event, or
                // bound progress bars would not refresh.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ValorProgreso)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ElementosTotales)));
            }
        }

        private int _nElementosProcesados;
        [Column("elementosProcesados")]
        public int ElementosProcesados
        {
            get { return _nElementosProcesados; }
            set
            {
                if (_nElementosProcesados == value)
                    return;
                _nElementosProcesados = value;
                // This raises the same derived event as ElementosTotales, because either value
                // changes the ratio.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ValorProgreso)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ElementosProcesados)));
            }
        }

        private int _nElementosPendientes;
        [Column("elementosPendientes")]
        public int ElementosPendientes
        {
            get { return _nElementosPendientes; }
            set
            {
                if (_nElementosPendientes == value) return;
                _nElementosPendientes = value;
                // Activa reads ElementosPendientes, so the last pending item going from 1 to 0
                // flips Activa to false and must raise its event.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Activa)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ElementosPendientes)));
            }
        }

        private int _nElementosError;
        [Column("elementosError")]
        public int ElementosError
        {
            get { return _nElementosError; }
            set
            {
                // Errors do not feed any computed property, so only this property's own event is
                // raised.
                if (_nElementosError == value) return;
                _nElementosError = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ElementosError)));
            }
        }

        private string _strDescripcion;
        [Column("descripcion")]
        public string Descripcion
        {
            get { return _strDescripcion; }
            set
            {
                // The ordinal comparison treats null and "" as different, so a change between them
                // still raises an event.
                if (String.Equals(_strDescripcion, value, StringComparison.Ordinal))
                    return;
                _strDescripcion = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Descripcion)));
            }
        }

        private string _strIdUsuario;
        [Column("idUsuario")]
        public string IdUsuario
        {
            get { return _strIdUsuario; }
            set
            {
                if (String.Equals(_strIdUsuario, value, StringComparison.Ordinal)) return;
                _strIdUsuario = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IdUsuario)));
            }
        }

        [Ignore]
        public bool Activa => ElementosPendientes > 0;

        [Ignore]
        public double ValorProgreso
        {
            get
            {
                double dblValorProgreso = 0;
                if (ElementosTotales != 0)
                {
                    // The cast avoids integer division: 3 processed of 4 gives 0.75 instead of 0.
                    // With a total of 0 the result stays 0 rather than NaN or Infinity.
                    dblValorProgreso = (double)ElementosProcesados / ElementosTotales;
                }

                return dblValorProgreso;
            }
        }
    }
}
