/*
 * Base for Rg.Plugins.Popup pages: the keyboard offset is turned off, and a bound view model that
 * implements IViewModelBase is notified before the popup's own appearing and disappearing handling
 * runs.
 */
using NordeZa.Utils;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace NordeZa.Base
{
    public class BasePopupPage : PopupPage
    {
        public BasePopupPage()
        {
            HasKeyboardOffset = false;
        }

        protected override void OnAppearing()
        {
            var viewModelBase = BindingContext as IViewModelBase;
            viewModelBase?.OnAppearing();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            var viewModelBase = BindingContext as IViewModelBase;
            viewModelBase?.OnDissapering();

            base.OnDisappearing();
        }
    }
}
