/*
 * List cell whose content is declared in XAML, which is compiled at build time rather than parsed
 * at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.CustomItemTemplates.ItemsColecciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewListaNormal : ViewCell
    {
        public ViewListaNormal()
        {
            // Builds the cell's content from its XAML markup.
            InitializeComponent();
        }
    }
}
