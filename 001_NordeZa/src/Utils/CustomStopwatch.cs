using System;
using System.Diagnostics;

namespace NordeZa.Utils
{
    /// <summary>
    /// Clase para controlar el cronómetro de los datos Live read
    /// </summary>
    public class CustomStopwatch : Stopwatch
    {
        /// <summary>
        /// Tiempo de inicio del cronómetro
        /// </summary>
        public TimeSpan StartOffset { get; private set; }
        /// <summary>
        /// The offset is added to the reported elapsed values, so timing can resume from a saved
        /// time.
        /// </summary>
        public CustomStopwatch(TimeSpan startOffset)
        {
            StartOffset = startOffset;
        }
        public CustomStopwatch() : this(TimeSpan.Zero)
        {
        }
        /// <summary>
        /// "new" hides the base member. Through a Stopwatch reference the value comes back without
        /// the offset, and Elapsed never includes it.
        /// </summary>
        public new long ElapsedMilliseconds => base.ElapsedMilliseconds + (long)StartOffset.TotalMilliseconds;

        public new long ElapsedTicks => base.ElapsedTicks + StartOffset.Ticks;
    }
}
