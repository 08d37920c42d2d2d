/*
 * Code-behind for a BasePage-derived page that loads its build-time compiled XAML layout and adds
 * no behaviour of its own.
 */
using NordeZa.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Usuario
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerfilUsuarioPage : BasePage
    {
        public PerfilUsuarioPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Only forwards to BasePage; nothing page-specific runs when the page appears.
            base.OnAppearing();
        }

    }
}
