/*
 * Base view model for popups that sizes the popup from the screen when it is created. Width and
 * height are read in device-independent units, then used in full on phones and tablets and scaled
 * down on desktop. When the size or the modal mode changes, the setters raise both change notices
 * that BaseViewModel offers.
 */
using NordeZa.Enums;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace NordeZa.Base
{
    public class BasePopupViewModel : BaseViewModel
    {
        private ModalMode _modalMode;
        public ModalMode ModalMode
        {
            get => _modalMode;
            set
            {
                if (_modalMode == value)
                    return;
                _modalMode = value;
                OnPropertyChanged(nameof(ModalMode));
                RaiseOnPropertyChanged(nameof(ModalMode));
            }
        }

        private double _popupHeight;
        public double PopupHeight
        {
            get => _popupHeight;
            set
            {
                if (_popupHeight == value)
                    return;
                _popupHeight = value;
                OnPropertyChanged(nameof(PopupHeight));
                RaiseOnPropertyChanged(nameof(PopupHeight));
            }
        }

        private double _popupWidth;
        public double PopupWidth
        {
            get => _popupWidth;
            set
            {
                if (_popupWidth == value)
                    return;
                _popupWidth = value;
                OnPropertyChanged(nameof(PopupWidth));
                RaiseOnPropertyChanged(nameof(PopupWidth));
            }
        }

        public BasePopupViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService)
            : base(navigationService, translationService, comunicationService)
        {
            double width = 0;
            double height = 0;

            if (Device.RuntimePlatform != "macOS")
            {
                var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
                var density = mainDisplayInfo.Density;
                // DeviceDisplay reports pixels, so dividing by density gives units; for example,
                // 1080 by 2340 pixels at density 3 gives 360 by 780.
                width = mainDisplayInfo.Width / density;
                height = mainDisplayInfo.Height / density;
            }
            else
            {
                // On macOS the main page's own size is used instead, which is already in units.
                var mainPage = Application.Current.MainPage;
                width = mainPage.Width;
                height = mainPage.Height;
            }


            // Idioms other than these three, such as TV or Watch, set neither size, so both stay
            // at their initial 0.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                PopupHeight = height;
                PopupWidth = width;
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                PopupHeight = height;
                PopupWidth = width;
            }
            else if (Device.Idiom == TargetIdiom.Desktop)
            {
                // This is double arithmetic, so nothing is truncated: a window 1000 high and 1600
                // wide gives a popup 850 high and 1200 wide.
                PopupHeight = height * 85 / 100;
                PopupWidth = width * 75 / 100;
            }
        }
    }
}
