using System;
using NordeZa.Helpers;
using NordeZa.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : Base.BasePage
    {
        /// <summary>
        /// Only records a usage event for the refresh button; the product list itself is refreshed
        /// elsewhere, not by this handler.
        /// </summary>
        void btnRefreshProducts_Clicked(System.Object sender, System.EventArgs args)
        {
            TrackingHelper.TrackEvent(TraceConstant.Event_Button, TraceConstant.Value_Button_RefreshProducts);
        }



        /// <summary>
        /// Only records the clear tap; the cart itself is not cleared here.
        /// </summary>
        void btnClear_Clicked(System.Object sender, System.EventArgs args)
        {
            TrackingHelper.TrackEvent(TraceConstant.Event_Button, TraceConstant.Value_Button_Clear);
        }
    }


}
