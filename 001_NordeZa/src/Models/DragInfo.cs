using Xamarin.Forms;

namespace NordeZa.Models
{
    /// <summary>
    /// Carries the dragged element's id and the touch offset captured when the drag began.
    /// </summary>
    public class DragInfo
    {
        public DragInfo(long id, Point pressPoint)
        {
            Id = id;
            PressPoint = pressPoint;
        }

        //
        // Summary:
        //     Gets the identifier of the dragged element.
        public long Id { get; private set; }
        //
        // Summary:
        //     Gets the location of the touch coordinates relative to the top left corner
        //     of the dragged element at the time the drag was initiated.
        public Point PressPoint { get; private set; }
    }
}
