/*
 * Builds the item template for the section list: each item becomes a 40x40 tappable layout that
 * wraps an SVG image. The DataTemplate calls CreateSectionView once per item, and that item
 * becomes the view's binding context. A tap sends the item to the page view model's
 * SelectSectionCommand. The item's Enabled, Image, Name and Opacity values drive how the view
 * looks.
 */
using Xamarin.Forms;
using Autofac;
using NordeZa.Base;
using Syncfusion.ListView.XForms;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    /// <summary>
    /// Home Colecciones Page.
    /// </summary>
    /// <seealso cref="NordeZa.Base.BasePage" />
    public partial class HomeColeccionesPage : BasePage
    {
        /// <summary>
        /// Creates the template of a section button.
        /// </summary>
        private DataTemplate CreateSectionTemplate()
        {
            // Passing the factory method, not a built view, gives every item its own layout and
            // its own bindings.
            return new DataTemplate(CreateSectionView);
        }

        private object CreateSectionView()
        {
            var sectionLayout = new StackLayout
            {
                WidthRequest = 40d,
                HeightRequest = 40d,
                Margin = new Thickness(0d, 0d, 0d, 10d),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The source is the page, so the path reads the page's BindingContext rather than the
            // item. The "." binding on the next line then passes the item itself to the command.
            sectionLayout.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.SelectSectionCommand", source: this));
            sectionLayout.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
            // Enabled controls both enabling and visibility, so a disabled section is hidden, not
            // just greyed out.
            sectionLayout.SetBinding(VisualElement.IsEnabledProperty, new Binding("Enabled"));
            sectionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Enabled"));
            sectionLayout.SetValue(TouchEffect.PressedScaleProperty, 0.95);
            sectionLayout.SetValue(TouchEffect.AnimationDurationProperty, 25);
            sectionLayout.SetValue(TouchEffect.PressedOpacityProperty, 0.8);

            object imageConverter;
            // Page resources are checked first, then application resources. The as-cast gives null
            // when no converter is found, and Image is then bound unconverted.
            if (!Resources.TryGetValue("CommonImageSourceConverter", out imageConverter) && Application.Current != null)
                Application.Current.Resources.TryGetValue("CommonImageSourceConverter", out imageConverter);

            var sectionImage = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 40d,
                HeightRequest = 40d,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            sectionImage.SetBinding(CachedImage.SourceProperty, new Binding("Image", converter: imageConverter as IValueConverter));
            sectionImage.SetBinding(CachedImage.LoadingPlaceholderProperty, new Binding("Name"));
            sectionImage.SetBinding(VisualElement.OpacityProperty, new Binding("Opacity"));

            sectionLayout.Children.Add(sectionImage);
            return sectionLayout;
        }
    }
}
