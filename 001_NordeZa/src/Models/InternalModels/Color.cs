/*
 * Plain name-and-value pair for a color, with no change notification.
 */
namespace NordeZa.Models.InternalModels
{
    public class Color
    {
        public string Name { get; set; }
        public string ColorValue { get; set; }
    }
}
