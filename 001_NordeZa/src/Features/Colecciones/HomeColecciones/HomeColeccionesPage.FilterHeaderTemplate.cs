/*
 * Builds the header template for a filterable list: a blue vertical panel holding one grid row
 * with a search bar on the left and an item count on the right. The search text, the search
 * command and the count all bind to properties on the view's inherited BindingContext.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NordeZa.Base;
using NordeZa.Resources;
using Syncfusion.ListView.XForms;
using NordeZa.Controls.ActivityIndicator;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    public partial class HomeColeccionesPage : BasePage
    {
        private DataTemplate CreateFilterHeaderTemplate()
        {
            // The factory lambda runs each time the template is instantiated, so every header gets
            // its own fresh set of controls.
            return new DataTemplate(() =>
            {
                var container = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(0, 10)
                };
                // A dynamic resource keeps the background following later changes to the
                // "PrimaryBlue" resource, unlike a one-time lookup.
                container.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryBlue");

                var headerGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                headerGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryBlue");
                // The 8:2 star ratio splits the width, for example 400 units into 320 for the
                // search bar and 80 for the count label.
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                var searchBar = new SearchBar
                {
                    HorizontalOptions = LayoutOptions.End,
                    Placeholder = "Search slide title.."
                };
                Grid.SetRow(searchBar, 0);
                Grid.SetColumn(searchBar, 0);
                searchBar.SetDynamicResource(VisualElement.StyleProperty, "SearchBarDefaultStyle");
                searchBar.SetBinding(SearchBar.TextProperty, "FilterListViewText");
                // The command runs when the user submits a search, after the text binding has
                // carried the entered filter.
                searchBar.SetBinding(SearchBar.SearchCommandProperty, "FilterListViewCommand");
                headerGrid.Children.Add(searchBar);

                var countLabel = new Label
                {
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(10, 0)
                };
                Grid.SetRow(countLabel, 0);
                Grid.SetColumn(countLabel, 1);
                countLabel.SetDynamicResource(Label.FontSizeProperty, "FontSmall");
                // The bound ItemsCount value is shown as text, so the count updates whenever the
                // bound property raises a change.
                countLabel.SetBinding(Label.TextProperty, "ItemsCount");
                headerGrid.Children.Add(countLabel);

                container.Children.Add(headerGrid);
                return container;
            });
        }
    }
}
