/*
 * Builds, in code, the view for one collection item on the home page: a rounded frame holding the
 * item's title, a download-status label and its slide count. CollectionTemplate keeps a reference
 * to the owning HomePage so that bindings which need the page's view model can use the page as
 * their source. All other bindings resolve against the item, which is the view's BindingContext. A
 * tap anywhere on the cell runs the page view model's ViewCollectionCommand with the item as its
 * parameter. The status label's text and style follow the item's ElementsDownloaded value through
 * visual states.
 */
using NordeZa.Base;
using FFImageLoading;
using Syncfusion.SfPullToRefresh.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    public partial class HomePage : BasePage
    {
        // load datatemplate page
        private sealed class CollectionTemplate
        {
            /// <summary>
            /// Owning page, used as an explicit binding source so that paths starting with
            /// BindingContext reach the page's view model rather than the item.
            /// </summary>
            private readonly HomePage home;

            internal CollectionTemplate(HomePage home)
            {
                this.home = home;
            }

            /// <summary>
            /// Creates a fresh view tree on every call, so each item gets its own labels, triggers
            /// and gesture, and nothing is shared between cells. Each resource lookup below needs
            /// its key to exist in the application resources with the type it is cast to.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Attached to the outer Grid, so a single tap anywhere on the cell fires it.
                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // The cell's own BindingContext is the item, so the command is reached through the
                // page instead.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ViewCollectionCommand", source: home));
                // Path "." passes the whole item to the command, not one of its properties.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var titleLabel = new Label()
                {
                    Padding = new Thickness(5, 0),
                    FontSize = (double) Application.Current.Resources["FontMedium"],
                    TextColor = (Color) Application.Current.Resources["PrimaryBlue"],
                    VerticalTextAlignment = TextAlignment.Center
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));

                // Has no Text binding of its own. Its text is set only by the visual state setters
                // below, so it stays empty while neither state is active.
                var statusLabel = new Label()
                {
                    Style = (Style) Application.Current.Resources["LabelDefaultStyle"],
                    TextColor = (Color) Application.Current.Resources["PrimaryBlue"],
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = FontAttributes.Italic,
                    Padding = new Thickness(5, 0)
                };

                // Both triggers watch the same ElementsDownloaded binding, one compared with
                // "True" and the other with "False", so at most one of the two states is active
                // for a given value.
                var remoteTrigger = new CompareStateTrigger { Value = "True" };
                remoteTrigger.SetBinding(CompareStateTrigger.PropertyProperty, new Binding("ElementsDownloaded"));

                var localTrigger = new CompareStateTrigger { Value = "False" };
                localTrigger.SetBinding(CompareStateTrigger.PropertyProperty, new Binding("ElementsDownloaded"));

                // When Remote applies, the label turns bold and dark green. Local sets no color,
                // so the label keeps the PrimaryBlue from its initializer. Both texts come from an
                // indexer binding on the page's BindingContext, keyed by the names in brackets.
                VisualStateManager.GetVisualStateGroups(statusLabel).Add(new VisualStateGroup
                {
                    States =
                    {
                        new VisualState
                        {
                            Name = "Remote",
                            StateTriggers =
                            {
                                remoteTrigger,
                            },
                            Setters =
                            {
                                new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                                new Setter { Property = Label.TextColorProperty, Value = Color.DarkGreen },
                                new Setter
                                {
                                    Property =  Label.TextProperty,
                                    Value = new Binding ("BindingContext.T[AllAppDownload_DescargadoOk]", source: home)
                                }
                            },
                        },
                        new VisualState
                        {
                            Name = "Local",
                            StateTriggers =
                            {
                                localTrigger,
                            },
                            Setters =
                            {
                                new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Italic },
                                new Setter
                                {
                                    Property =  Label.TextProperty,
                                    Value = new Binding ("BindingContext.T[AllAppDownload_DescargadoPdte]", source: home)
                                }
                            },
                        }
                    }
                });

                // A right padding of 1 keeps the count from touching the "slide(s)" caption that
                // follows it.
                var slideCountLabel = new Label()
                {
                    Padding = new Thickness(0, 0, 1, 0),
                    Style = (Style)Application.Current.Resources["LabelDefaultStyle"],
                    TextColor = (Color) Application.Current.Resources["PrimaryBlue"]
                };
                slideCountLabel.SetBinding(Label.TextProperty, new Binding("SlideCount"));

                // A single star column makes the frame take the full width of the cell.
                return new Grid()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    },
                    GestureRecognizers =
                        {
                            tapGesture,
                        },
                    Children =
                        {
                            new Frame()
                            {
                                // Inside the frame, the title sits on top, and a horizontal row
                                // below it holds the status, the count and the fixed "slide(s)"
                                // caption. The row's EndAndExpand pushes it to the bottom of the
                                // frame. The status label's StartAndExpand takes the spare width,
                                // so the count and caption sit at the right.
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                CornerRadius = 10,
                                BorderColor = (Color) Application.Current.Resources["SecondaryBlue"],
                                BackgroundColor = (Color) Application.Current.Resources["SecondaryBlue"],
                                Padding = 5,
                                Content = new StackLayout
                                {
                                    Orientation  = StackOrientation.Vertical,
                                    Children =
                                    {
                                        titleLabel,
                                        new StackLayout
                                        {
                                            Orientation  = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            VerticalOptions = LayoutOptions.EndAndExpand,
                                            Children =
                                            {
                                                statusLabel,
                                                slideCountLabel,
                                                new Label()
                                                {
                                                    Style = (Style)Application.Current.Resources["LabelDefaultStyle"],
                                                    FontAttributes =  FontAttributes.Italic,
                                                    FontSize = (double) Application.Current.Resources["FontMicro"],
                                                    TextColor = (Color) Application.Current.Resources["PrimaryBlue"],
                                                    Text = "slide(s)"
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                };
            }
        }
    }
}
