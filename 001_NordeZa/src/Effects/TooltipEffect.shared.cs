using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;

namespace NordeZa.Effects
{
    /// <summary>
    /// Side of the target element where a tooltip is placed.
    /// </summary>
    public enum TooltipPosition
    {
        Bottom,
        Right,
        Left,
        Top
    }
}
