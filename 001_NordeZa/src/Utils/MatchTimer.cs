using System;

namespace NordeZa.Utils
{
    /// <summary>
    /// Clase para controlar el cronómetro de los datos Live read con datos indexables
    /// </summary>
    public class MatchTimer
    {
        /// <summary>
        /// Horas del cronómetro
        /// </summary>
        public int horas { get; set; }
        /// <summary>
        /// Minutos del cronómetro
        /// </summary>
        public int minutos { get; set; }
        /// <summary>
        /// Segundos del cronómetro
        /// </summary>
        public int segundos { get; set; }
        /// <summary>
        /// Milisegundos del cronómetro
        /// </summary>
        public int milisegundos { get; set; }

        public MatchTimer()
        {
            // Without an argument the fields take the current wall-clock time of day, not an
            // elapsed time.
            horas = DateTime.Now.Hour;
            minutos = DateTime.Now.Minute;
            segundos = DateTime.Now.Second;
            milisegundos = DateTime.Now.Millisecond;
        }

        public MatchTimer(TimeSpan tiempo)
        {
            // Days are dropped: a span of 1 day and 2 hours gives horas 2.
            horas = tiempo.Hours;
            minutos = tiempo.Minutes;
            segundos = tiempo.Seconds;
            milisegundos = tiempo.Milliseconds;
        }

        public override string ToString()
        {
            // Always two digits for hours, minutes and seconds and three for milliseconds, for
            // example "01:02:03.045". This is the same shape as ksFormato_TiempoAccion.
            return string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
                horas,
                minutos,
                segundos,
                milisegundos);
        }
    }
}
