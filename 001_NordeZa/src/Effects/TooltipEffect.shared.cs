/*
 * Defines a routing effect whose platform counterpart is found by a resolution name, plus an
 * attached Text property that GetText reads back; TooltipPosition lists four placements.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;

namespace NordeZa.Effects
{
    public enum TooltipPosition
    {
        Bottom,
        Right,
        Left,
        Top
    }

    /// <summary>
    /// Tooltip effect; its attached Text is the tooltip each platform shows.
    /// </summary>
    public class TooltipEffect : RoutingEffect
    {
        public static readonly BindableProperty TextProperty = BindableProperty.CreateAttached("Text", typeof(string), typeof(TooltipEffect), null);

        /// <summary>
        /// The resolution name passed to the base constructor must match the name a platform effect
        /// is exported under, or Xamarin.Forms finds no platform effect to attach.
        /// </summary>
        public TooltipEffect() : base("NordeZa.PlatformTooltipEffect")
        {
        }

        public static string GetText(BindableObject view)
        {
            return (string)view.GetValue(TextProperty);
        }
    }
}
