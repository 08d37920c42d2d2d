/*
 * Code-behind for a page that shows a Syncfusion list of slides, working with a
 * HomeColeccionesViewModel bound as its context. Whenever the binding context changes, the page
 * gives the view model a reference to itself. RefrescarPagina makes the list redraw. The page
 * reapplies the background and loading-indicator margins on both sizing and appearing. A checkbox
 * runs the view model's select-all command while the list is detached, and holding a slide shows a
 * dialog with its details.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AiForms.Layouts;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using NordeZa.Models.ReportSlides;
using FFImageLoading.Svg.Forms;
using FFImageLoading;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeColeccionesPage : Base.BasePage
    {
        public HomeColeccionesPage()
        {
            InitializeComponent();
            // The header template is set once, right after the XAML is loaded, so it is in place
            // before any data binds.
            ElementosList.HeaderTemplate = CreateFilterHeaderTemplate();
        }

        protected async override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var vm = this.BindingContext as HomeColeccionesViewModel;
            // This is reassigned on every binding-context change, so the view model always points
            // at this page.
            vm.pgModulo = this;
        }

        public async void RefrescarPagina()
        {
            ElementosList.RefreshView();
            ElementosList.RefreshListViewItem(-1, -1);
            // Setting the padding to 0 and back to 5 after a 100 ms pause changes the layout, so
            // the list measures its items again.
            ElementosList.Padding = 0;
            await Task.Delay(100);
            ElementosList.Padding = 5;
            this.ForceLayout();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // The same margin is also set in OnAppearing, so it tracks PageDynamicMargin after
            // resizes and on return to the page.
            PagebackgroundHomeColecciones.Margin = PageDynamicMargin;
            homeColeccionesActivity.Margin = new Thickness(0, 0, 0, 30);
            homeColeccionesRing.Margin = new Thickness(0, 0, 0, 30);
        }

        private void OnBackButtonPressed(object sender, EventArgs e)
        {
            (this.BindingContext as HomeColeccionesViewModel).NavigateToHome();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            PagebackgroundHomeColecciones.Margin = PageDynamicMargin;
        }

        private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var ctx = this.BindingContext as HomeColeccionesViewModel;
            var chk = sender as CheckBox;
            // The list is detached while the command changes the items, then reattached to
            // ctx.Elementos.
            ElementosList.ItemsSource = null;

            Task.Delay(200);
            ElementosList.RefreshListViewItem(-1, -1);
            // The new checked state is passed as the command parameter.
            ctx.SeleccionarTodoCommand.Execute(chk.IsChecked);

            ElementosList.ItemsSource = ctx.Elementos;
            Task.Delay(200);
            ElementosList.RefreshListViewItem(-1, -1);
        }

        private void ElementosList_ItemHolding(object sender, ItemHoldingEventArgs e)
        {
            var ctx = this.BindingContext as HomeColeccionesViewModel;
            // Only Slide items open a dialog; holding any other item does nothing.
            if (e.ItemData is Slide)
            {
                var slide = e.ItemData as Slide;
                string info = slide.Title + Environment.NewLine;

                if (slide.ListAttributes != null)
                {
                    info += string.Format("Nº atributos: {0}{1}", slide.ListAttributes.Count, Environment.NewLine);
                }
                if (slide.ListMedia != null && slide.ListMedia.Any())
                {
                    // Only the first media entry is described; the Any check above guarantees it
                    // exists.
                    SlideMedia itemMedia = slide.ListMedia.FirstOrDefault();
                    info += $"Media Info: {Environment.NewLine}";
                    info += $"  · Origin: {itemMedia.Origin}{Environment.NewLine}";
                    info += $"  · Name: {itemMedia.OriginalName}{Environment.NewLine}";
                    info += $"  · SrcUrl: {itemMedia.SrcUrl}{Environment.NewLine}";
                }

                ctx.ShowDialog("Slide Info", info, "ok");
            }
        }
    }
}
