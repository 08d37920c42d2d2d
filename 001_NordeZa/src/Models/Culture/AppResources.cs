/*
 * Name is the primary key, Value is required and Comment is optional; subclasses reuse these
 * columns.
 */
using SQLite;

namespace NordeZa.Models.Culture
{
    public class AppResources
    {
        [PrimaryKey]
        [NotNull]
        public string Name { get; set; }
        [NotNull]
        public string Value { get; set; }
        public string Comment { get; set; }
    }
}
