/*
 * A list cell whose content is defined entirely in its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.CustomItemTemplates.ItemsColecciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewMosaicoNormal : ViewCell
	{
		public ViewMosaicoNormal ()
		{
			// Builds the views declared in the paired XAML and attaches them to this cell.
			InitializeComponent ();
		}
	}
}
