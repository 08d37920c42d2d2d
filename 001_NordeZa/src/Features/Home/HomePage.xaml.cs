using Xamarin.Forms;
using NordeZa.Base;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : BasePage
    {
        private void ColeccionesList_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            (BindingContext as HomeViewModel)?.ViewCollectionCommand.Execute(e.ItemData);
        }
    }
}
