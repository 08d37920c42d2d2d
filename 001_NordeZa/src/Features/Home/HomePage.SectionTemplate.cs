/*
 * Builds the home page's list item templates in code and assigns them in the constructor, once the
 * XAML has been loaded. Each cell in the top row of sections is a 40x40 layout holding an SVG
 * image. Tapping a cell runs the view model's SelectSectionCommand, with the tapped section as its
 * parameter. The collection list gets its item and selected-item templates from
 * CreateCollectionItemTemplate and CollectionTemplate. FindResource looks up resources for the
 * templates in the page first, then in the application.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    public partial class HomePage : Base.BasePage
    {
        public HomePage()
        {
            InitializeComponent();
            // InitializeComponent has to run first, so that the named list views exist before
            // their templates are set.
            sectionsFirstRowListView.ItemTemplate = CreateSeccionTemplate();
            ColeccionesList.ItemTemplate = CreateCollectionItemTemplate();
            ColeccionesList.SelectedItemTemplate = new DataTemplate(new CollectionTemplate(this).LoadDataTemplate);
        }

        /// <summary>
        /// Plantilla de cada sección de la fila superior
        /// </summary>
        private DataTemplate CreateSeccionTemplate()
        {
            return new DataTemplate(() =>
            {
                var seccionLayout = new StackLayout
                {
                    WidthRequest = 40,
                    HeightRequest = 40,
                    Margin = new Thickness(0, 0, 0, 10),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The source is the page itself, so the path reaches the page's BindingContext,
                // which is the view model, and not the row item. The item only supplies the
                // command parameter.
                seccionLayout.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.SelectSectionCommand", source: this));
                // The "." path passes the whole bound item, which SelectSectionCommand receives as
                // a Seccion.
                seccionLayout.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
                // Enabled drives both enabling and visibility, so a disabled section is hidden and
                // cannot be tapped.
                seccionLayout.SetBinding(VisualElement.IsEnabledProperty, new Binding("Enabled"));
                seccionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Enabled"));
                // Press feedback scales the cell to 95% and fades it to 80% opacity, animated over
                // 25 ms.
                seccionLayout.SetValue(TouchEffect.PressedScaleProperty, 0.95);
                seccionLayout.SetValue(TouchEffect.AnimationDurationProperty, 25);
                seccionLayout.SetValue(TouchEffect.PressedOpacityProperty, 0.8);

                var seccionImage = new SvgCachedImage
                {
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 40,
                    HeightRequest = 40
                };
                // FindResource runs inside the template lambda, so the converter is looked up each
                // time a cell is created.
                seccionImage.SetBinding(CachedImage.SourceProperty, new Binding("Image", converter: (IValueConverter)FindResource("CommonImageSourceConverter")));
                seccionImage.SetBinding(CachedImage.LoadingPlaceholderProperty, new Binding("Name"));
                seccionImage.SetBinding(VisualElement.OpacityProperty, new Binding("Opacity"));

                seccionLayout.Children.Add(seccionImage);
                return seccionLayout;
            });
        }

        /// <summary>
        /// Page resources win over application resources. If the page lacks the key, the
        /// application dictionary's indexer is used, and it throws when the key is absent. With no
        /// current application, the result is null.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current?.Resources[key];
        }
    }
}
