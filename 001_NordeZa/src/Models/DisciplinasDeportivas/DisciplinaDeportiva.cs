/*
 * Maps one row of the DisciplinasDeportivas SQLite table to a bindable object. Each persisted
 * property keeps a private backing field and calls OnPropertyChanged from Entity only when the new
 * value differs from the stored one. This stops repeated assignments from raising extra change
 * events. Image is kept only in memory. FicheroPizarra is worked out from the id on each read,
 * which is why the id setter also raises a change for it.
 */
using NordeZa.Models.Base;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using Xamarin.Forms;

namespace NordeZa.Models.DisciplinasDeportivas
{
	[Table("DisciplinasDeportivas")]
	public class DisciplinaDeportiva : Entity
	{
		/// <summary>
		/// This is the primary key. The column name is given explicitly, so renaming the property
		/// keeps the stored column name.
		/// </summary>
		[PrimaryKey]
		[Column("idDisciplinaDeportiva"), NotNull]
		public int IdDisciplinaDeportiva
		{
			get => this.idDisciplinaDeportiva;
			set
			{
				// The early return stops an assignment of the same value from raising change
				// events; every setter below follows the same guard.
				if (this.idDisciplinaDeportiva == value)
					return;

				// The field is written before the notifications, so handlers that read
				// FicheroPizarra already see the new id.
				this.idDisciplinaDeportiva = value;
                // FicheroPizarra has no setter and depends on this id. Without this call, bound
                // views would keep showing the file name for the old id.
                OnPropertyChanged(nameof(this.FicheroPizarra));
				OnPropertyChanged(nameof(IdDisciplinaDeportiva));
            }
		}
		int idDisciplinaDeportiva;

		[Column("nombre"), NotNull]
		public string Nombre
		{
			get => this.nombre;
			set
			{
				// The ordinal comparison treats strings that differ only in case as different, so
				// a change of capitalisation still notifies. Two nulls count as equal and do not
				// notify.
				if (string.Equals(this.nombre, value, StringComparison.Ordinal))
					return;

				this.nombre = value;
				OnPropertyChanged(nameof(this.Nombre));
			}
		}
		string nombre;

		[Column("idLiteral"), NotNull]
		public int? IdLiteral
		{
			get => this.idLiteral;
			set
			{
				if (this.idLiteral == value)
					return;

				this.idLiteral = value;
				OnPropertyChanged(nameof(this.IdLiteral));
			}
		}
		int? idLiteral;

		/// <summary>
		/// Unlike IdLiteral, this column has no NotNull constraint.
		/// </summary>
		[Column("idFichero")]
		public int? IdFichero
		{
			get => this.idFichero;
			set
			{
				if (this.idFichero == value)
					return;

				this.idFichero = value;
				OnPropertyChanged(nameof(this.IdFichero));
			}
		}
		int? idFichero;

		[Column("jugadoresConvocados"), NotNull]
		public int JugadoresConvocados
		{
			get => this.jugadoresConvocados;
			set
			{
				if (this.jugadoresConvocados == value)
					return;

				this.jugadoresConvocados = value;
				OnPropertyChanged(nameof(this.JugadoresConvocados));
			}
		}
		int jugadoresConvocados;

		[Column("jugadoresCampo"), NotNull]
		public int JugadoresCampo
		{
			get => this.jugadoresCampo;
			set
			{
				if (this.jugadoresCampo == value)
					return;

				this.jugadoresCampo = value;
				OnPropertyChanged(nameof(this.JugadoresCampo));
            }
		}
		int jugadoresCampo;

		[Column("numeroPeriodos"), NotNull]
		public int? NumeroPeriodos
		{
			get => this.numeroPeriodos;
			set
			{
				if (this.numeroPeriodos == value)
					return;

				this.numeroPeriodos = value;
				OnPropertyChanged(nameof(this.NumeroPeriodos));
			}
		}
		int? numeroPeriodos;

		[Column("numeroProrrogas")]
		public int? NumeroProrrogas
		{
			get => this.numeroProrrogas;
			set
			{
				if (this.numeroProrrogas == value)
					return;

				this.numeroProrrogas = value;
				OnPropertyChanged(nameof(this.NumeroProrrogas));
			}
		}
		int? numeroProrrogas;

		/// <summary>
		/// The duration is stored as text, not as a number or TimeSpan. The setter compares it only
		/// as a string.
		/// </summary>
		[Column("duracionPeriodo"), NotNull]
		public string DuracionPeriodo
		{
			get => this.duracionPeriodo;
			set
			{
				if (string.Equals(this.duracionPeriodo, value, StringComparison.Ordinal))
					return;

				this.duracionPeriodo = value;
				OnPropertyChanged(nameof(this.DuracionPeriodo));
			}
		}
		string duracionPeriodo;

		[Column("duracionProrroga"), NotNull]
		public string DuracionProrroga
		{
			get => this.duracionProrroga;
			set
			{
				if (string.Equals(this.duracionProrroga, value, StringComparison.Ordinal))
					return;

				this.duracionProrroga = value;
				OnPropertyChanged(nameof(this.DuracionProrroga));
			}
		}
		string duracionProrroga;

		[Column("hayPortero"), NotNull]
		public bool HayPortero
		{
			get => this.hayPortero;
			set
			{
				if (this.hayPortero == value)
					return;

				this.hayPortero = value;
				OnPropertyChanged(nameof(this.HayPortero));
			}
		}
		bool hayPortero;

		[Column("autoProrroga"), NotNull]
		public bool AutoProrroga
		{
			get => this.autoProrroga;
			set
			{
				if (this.autoProrroga == value)
					return;

				this.autoProrroga = value;
				OnPropertyChanged(nameof(this.AutoProrroga));
			}
		}
		bool autoProrroga;

		[Column("activo"), NotNull]
		public bool Activo
		{
			get => this.activo;
			set
			{
				if (this.activo == value)
					return;

				this.activo = value;
				OnPropertyChanged(nameof(this.Activo));
			}
		}
		bool activo;

		/// <summary>
		/// The activation date stays a string, so no date parsing or format check happens here.
		/// </summary>
		[Column("fechaActivacion"), NotNull]
		public string FechaActivacion
		{
			get => this.fechaActivacion;
			set
			{
				if (string.Equals(this.fechaActivacion, value, StringComparison.Ordinal))
					return;

				this.fechaActivacion = value;
				OnPropertyChanged(nameof(this.FechaActivacion));
			}
		}
		string fechaActivacion;

		[Column("observaciones")]
		public string Observaciones
		{
			get => this.observaciones;
			set
			{
				if (string.Equals(this.observaciones, value, StringComparison.Ordinal))
					return;

				this.observaciones = value;
				OnPropertyChanged(nameof(this.Observaciones));
			}
		}
		string observaciones;

		/// <summary>
		/// Imagen is a persisted column, while Image below is not.
		/// </summary>
		[Column("imagen")]
		public string Imagen
		{
			get => this.imagen;
			set
			{
				if (string.Equals(this.imagen, value, StringComparison.Ordinal))
					return;

				this.imagen = value;
				OnPropertyChanged(nameof(this.Imagen));
			}
		}
		string imagen;

		/// <summary>
		/// SQLite ignores this property, so it is never written to the table. It has no JsonIgnore,
		/// so it still takes part in JSON serialization.
		/// </summary>
		[Ignore]
		public string Image
		{
			get => this.image;
			set
			{
				if (string.Equals(this.image, value, StringComparison.Ordinal))
					return;

				this.image = value;
				OnPropertyChanged(nameof(this.Image));
			}
		}
		string image;

        /// <summary>
        /// This property is left out of both the table and JSON, because it is recomputed from
        /// IdDisciplinaDeportiva on every read.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public string FicheroPizarra
        {
            get
            {
                var fichero = "";
                // For example, id 1 gives pizarra.html and id 7 gives pizarraBasket.html. Any
                // other id, such as 3, reaches default and returns the empty string it started
                // with.
                switch (this.IdDisciplinaDeportiva)
                {
                    case 1:
                        fichero = "pizarra.html";
                        break;
                    case 7:
                        fichero = "pizarraBasket.html";
                        break;
                    default: 
                        break;
                }
                return fichero;
            }
        }
    }
}
