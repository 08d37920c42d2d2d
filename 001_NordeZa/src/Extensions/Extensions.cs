/*
 * Formats a TimeSpan as a compact clock string and replaces the last match of a substring.
 * ToShortForm builds its text from left to right. Each part gets a leading zero, a colon is added
 * only when text came before it, and tenths of a second always come last.
 */
namespace NordeZa.Extensions
{
    using System;

    public static class Extensions
    {
        /// <summary>
        /// Hours are dropped when zero, and minutes are dropped when both they and hours are zero.
        /// Days are ignored. Example: 1 h 5 min 0 s 250 ms gives "01:05:00.2", 7.9 s gives "07.9"
        /// and zero gives "00.0".
        /// </summary>
        public static string ToShortForm(this TimeSpan t)
        {
            var s = "";
            if (t.Hours > 0)
            {
                var tensHours = "0";
                if (t.Hours >= 10)
                {
                    tensHours = string.Empty;
                }
                s = $"{s}{tensHours}{t.Hours}";
            }
            else
            {
                s += string.Empty;
            }

            if (t.Minutes > 0)
            {
                var tensMinutes = "0";
                if (t.Minutes >= 10)
                {
                    tensMinutes = string.Empty;
                }

                s = $"{s}{(s.Length > 0 ? ":" : "")}{tensMinutes}{t.Minutes}";
            }
            else if (t.Hours == 0)
            {
                s += string.Empty;
            }
            else
            {
                s += ":00";
            }

            if (t.Seconds > 0)
            {
                var tensSeconds = "0";
                if (t.Seconds >= 10)
                {
                    tensSeconds = string.Empty;
                }

                s = $"{s}{(s.Length > 0 ? ":" : "")}{tensSeconds}{t.Seconds}";
            }
            else if (!string.IsNullOrEmpty(s))
            {
                s += ":00";
            }
            else
            {
                s += "00";
            }
            
            // Integer division keeps only tenths, so 999 ms adds ".9".
            s = $"{s}.{t.Milliseconds / 100}";
            return s;
        }

        public static string ReplaceLastOccurrence(string Source, string Find, string Replace)
        {
            var place = Source.LastIndexOf(Find);

            if (place == -1)
                return Source;

            return Source.Remove(place, Find.Length).Insert(place, Replace);
        }
    }
}
