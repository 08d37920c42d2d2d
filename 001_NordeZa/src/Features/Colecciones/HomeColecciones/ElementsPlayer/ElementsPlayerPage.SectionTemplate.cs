/*
 * Part of the player page that builds one item view of a list in code and fetches a remote stream.
 * GetVideoStream makes a blocking HTTP request and turns any failure into null. LoadDataTemplate
 * returns a new StackLayout on each call. The layout's tap command comes from the BindingContext
 * of the ElementsPlayer element, and its other bindings read the data item the template is applied
 * to. It holds a 45×45 SVG-capable image whose source passes through a shared converter.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using NordeZa.Base;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer
{

    public partial class ElementsPlayerPage : BasePage
    {
        #region CodeBehind
        /// <summary>
        /// Returns the HTTP response body for videoSource, so callers must check for null, because
        /// any exception is swallowed.
        /// </summary>
        private async Task<Stream> GetVideoStream(string videoSource)
        {
            try
            {
                // WebRequest.Create picks a request type from the URL scheme, so a non-HTTP URL
                // makes this cast throw and the method returns null.
                var request = (HttpWebRequest)WebRequest.Create(videoSource);
                // GetResponse throws WebException for error status codes, so those responses also
                // end up as null.
                var response = (HttpWebResponse)request.GetResponse();
                return response.GetResponseStream();
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region XamlTemplates
        ///<!-- Declaración de SelectSectionCommand -->
        public object LoadDataTemplate()
        {
            {
                var stackLayout = new global::Xamarin.Forms.StackLayout();

                stackLayout.SetBinding
                (global::Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty, new global::Xamarin.Forms.Binding
                {
                    // The command is read from ElementsPlayer's BindingContext, not the item's, so
                    // every item shares one command.
                    Source = ElementsPlayer,
                    Path = "BindingContext.SelectSectionCommand"
                });
                
                stackLayout.SetBinding
                (global::Xamarin.CommunityToolkit.Effects.TouchEffect.CommandParameterProperty, new global::Xamarin.Forms.Binding
                {
                    // Path "." passes the whole data item as the parameter, which tells the
                    // command which entry was tapped.
                    Path = "."
                });
                
                stackLayout.SetValue(global::Xamarin.Forms.View.MarginProperty, 
                    new Thickness(10, 0, 0, 0));

                // The item's Enabled value disables the layout, so a disabled entry takes no taps.
                stackLayout.SetBinding
                (global::Xamarin.Forms.VisualElement.IsEnabledProperty, new global::Xamarin.Forms.Binding
                {
                    Path = "Enabled"
                });

                stackLayout.SetValue(
                    global::Xamarin.Forms.View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);

                stackLayout.SetValue(
                    global::Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);

                // Press feedback shrinks the item to 95% size and 80% opacity over a 25 ms
                // animation.
                stackLayout.SetValue(
                global::Xamarin.CommunityToolkit.Effects.TouchEffect.PressedScaleProperty, 0.95);

                stackLayout.SetValue(
                global::Xamarin.CommunityToolkit.Effects.TouchEffect.AnimationDurationProperty, 25);

                stackLayout.SetValue(
                global::Xamarin.CommunityToolkit.Effects.TouchEffect.PressedOpacityProperty, 0.8);

                var cachedImage = new global::FFImageLoading.Svg.Forms.SvgCachedImage();

                cachedImage.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, new global::Xamarin.Forms.Binding
                {
                    // A converter in the page's resources wins; otherwise the application-level
                    // one is used, and that indexer throws if the key is missing there too.
                    Converter = (IValueConverter)(Resources != null && Resources.TryGetValue("CommonImageSourceConverter", out var pageConverter)
                        ? pageConverter
                        : Application.Current.Resources["CommonImageSourceConverter"]),
                    Path = "Image"
                });


                cachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                cachedImage.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                cachedImage.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                cachedImage.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 45.0);
                cachedImage.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 45.0);
                
                // The item's Name is shown as the placeholder while the image loads.
                cachedImage.SetBinding(global::FFImageLoading.Forms.CachedImage.LoadingPlaceholderProperty, new global::Xamarin.Forms.Binding
                {
                    Path = "Name"
                });

                cachedImage.SetBinding(VisualElement.OpacityProperty, new global::Xamarin.Forms.Binding
                {
                    Path = "Opacity"
                });


                stackLayout.Children.Add(cachedImage);

                // The object return type fits Func<object>, the factory shape that DataTemplate's
                // constructor accepts.
                return stackLayout;
            }               
        }
        #endregion
    }
}
