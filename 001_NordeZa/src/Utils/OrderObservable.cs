/*
 * Extension methods that reorder an ObservableCollection in place by a key, ascending or
 * descending. They copy the sorted items, clear the collection and re-add them, so bound views see
 * a reset followed by one add per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NordeZa.Utils
{
    public static class OrderObservable
    {
        public static void Sort<TSource, TKey>(this ObservableCollection<TSource> source, Func<TSource, TKey> keySelector)
        {
            // ToList materializes the sorted copy before Clear empties the source. OrderBy is
            // stable, so items with equal keys keep their relative order.
            List<TSource> sortedList = source.OrderBy(keySelector).ToList();
            source.Clear();
            foreach (var sortedItem in sortedList)
            {
                source.Add(sortedItem);
            }
        }

        public static void SortDescending<TSource, TKey>(this ObservableCollection<TSource> source, Func<TSource, TKey> keySelector)
        {
            List<TSource> sortedList = source.OrderByDescending(keySelector).ToList();
            source.Clear();
            foreach (var sortedItem in sortedList)
            {
                source.Add(sortedItem);
            }
        }

        /// <summary>
        /// Turns '.' into ':' and reads four integer fields as hours, minutes, seconds and
        /// milliseconds, so "01:02:03.250" becomes 1 h 2 min 3 s 250 ms. Fewer than four fields
        /// throws.
        /// </summary>
        static TimeSpan CleanMediaPosition(string mediaPosition)
        {
            mediaPosition = mediaPosition.Replace(".", ":");
            var partes = new List<string>(mediaPosition.Split(':'));
            return new TimeSpan(0, Convert.ToInt32(partes[0]), Convert.ToInt32(partes[1]), Convert.ToInt32(partes[2]), Convert.ToInt32(partes[3]));
        }
    }
}
