/*
 * Android side of the tooltip effect: on attach it copies the tooltip text from the Forms element
 * onto the native control, or onto its container when there is no control. Detaching leaves the
 * view unchanged.
 */
using Android.Views;
using Android.Widget;
using NordeZa.Effects;
using Xamarin.Forms.Platform.Android;
using ListView = Xamarin.Forms.ListView;

[assembly: Xamarin.Forms.ResolutionGroupName("NordeZa")]
[assembly: Xamarin.Forms.ExportEffect(typeof(NordeZa.Droid.Effects.PlatformTooltipEffect), nameof(NordeZa.Droid.Effects.PlatformTooltipEffect))]

namespace NordeZa.Droid.Effects
{
    public class PlatformTooltipEffect : PlatformEffect
    {
        private View View => Control ?? Container;

        protected override void OnAttached()
        {
            if (View == null)
                return;
            
            View.TooltipText = TooltipEffect.GetText(Element);
        }

        protected override void OnDetached()
        {
        }
    }
}
