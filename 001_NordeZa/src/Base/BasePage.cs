/*
 * Base page for content screens: it hides the navigation bar and back button, passes appearing and
 * disappearing on to a bound view model, and exposes a translation service and a bindable page
 * margin. Each time the page is sized, it checks whether the iOS device model matches a notch
 * token and asks the platform IDeviceMargins service for a Thickness, which is stored in
 * PageDynamicMargin for XAML to bind.
 */
using System;
using System.Threading.Tasks;
using NordeZa.Services.DeviceMargins;
using NordeZa.Services.Translation;
using NordeZa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NordeZa.Base
{
    public class BasePage : ContentPage
    {
        private Thickness _pageDynamicMargin;

        /// <summary>
        /// Registered under the name "T" so it matches the T property; it defaults to null and
        /// flows one way, from source to page.
        /// </summary>
        public static BindableProperty TranslationServiceProperty = BindableProperty.Create(
                "T", typeof(ITranslationService), typeof(BasePage), null, BindingMode.OneWay);

        private readonly IDeviceMargins _deviceMargins;

        public BasePage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            // Resolved once per page; GetDeviceMargins uses it on every size allocation, so it has
            // to be registered with DependencyService before any page is built.
            _deviceMargins = DependencyService.Get<IDeviceMargins>();
        }

        public ITranslationService T
        {
            get => (ITranslationService)GetValue(TranslationServiceProperty);
            set
            {
                if (Equals(T, value))
                    return;

                SetValue(TranslationServiceProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnAppearing()
        {
            // A BindingContext that is null or doesn't implement IViewModelBase is skipped without
            // error.
            var viewModelBase = BindingContext as IViewModelBase;
            viewModelBase?.OnAppearing();
            base.OnAppearing();

            AuxTools.ErrMsgNotify(null, ToString(), false, true, null);
        }

        protected override void OnDisappearing()
        {
            var viewModelBase = BindingContext as IViewModelBase;
            viewModelBase?.OnDissapering();
            base.OnDisappearing();
        }

        public Thickness PageDynamicMargin
        {
            get => _pageDynamicMargin;
            set
            {
                // Size allocation fires often, so this check stops an unchanged margin from
                // raising PropertyChanged again.
                if (_pageDynamicMargin == value)
                    return;
                _pageDynamicMargin = value;
                OnPropertyChanged();
            }
        }

        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            var hasIsland = Device.RuntimePlatform == Device.iOS ? iOSCheckDeviceModel() : false;

            PageDynamicMargin = await GetDeviceMargins(hasIsland, width, height);
        }

        /// <summary>
        /// String.Contains is ordinal and case-sensitive, so a lowercase "x" in a model name would
        /// not match.
        /// </summary>
        private bool iOSCheckDeviceModel()
        {
            var model = DeviceInfo.Model;
            bool resultHasIsland = false;
            // Substring match on the device model, so any model containing a token counts. For
            // example, "iPhone 13 mini" gives true.
            new System.Collections.Generic.List<string>() { "X", "11", "12", "13", "14", "15" }.ForEach(x =>
            {
                if (model.Contains(x))
                    resultHasIsland = true;
            });
            return resultHasIsland;
        }

        private async Task<Thickness> GetDeviceMargins(bool hasIsland, double width, double height)
        {
            return await _deviceMargins.GetDeviceMargins(hasIsland, width, height);
        }
    }
}
