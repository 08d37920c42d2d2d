/*
 * Code-behind for a page whose XAML is compiled at build time; its constructor only loads that
 * markup.
 */
using NordeZa.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.SplashScreen
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashScreenPage : BasePage
    {
        public SplashScreenPage()
        {
            // Builds the controls declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
