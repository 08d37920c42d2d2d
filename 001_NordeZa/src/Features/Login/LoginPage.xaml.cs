/*
 * Login page code-behind that sets the background element's margin to the base page's
 * PageDynamicMargin, both on each layout size change and on each appearance.
 */
using NordeZa.Base;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BasePage
    {
        public LoginPage()
        {
            this.InitializeComponent();
        }

        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
                        
            // Runs after the base size handling on every allocation, so the margin follows each
            // resize.
            pageBackgroundLogin.Margin = PageDynamicMargin;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Repeated on appearing, covering a page shown again without a new size allocation.
            pageBackgroundLogin.Margin = PageDynamicMargin;
        }
    }
}
