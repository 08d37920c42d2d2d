/*
 * Builds, in code rather than XAML, the item template for the page's list of media collections.
 * Each time the template creates a cell, it builds a new grid that holds a rounded frame with
 * three rows: a checkbox and title, a media item count, and a status label with a duration in
 * seconds. Per-item values (IsSelected, MediaGenerated, Title, ListMedia.Count, MediaStatus,
 * Duration) bind to the item itself. The tap command and the localized status texts bind through
 * the page's own BindingContext instead. Every resource key read here must exist in the
 * application resources with the cast type, or building a cell throws.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NordeZa.Base;
using NordeZa.Controls.ActivityIndicator;
using NordeZa.Resources;

using NordeZa.Utils;
using NordeZa.Enums;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    public partial class HomeColeccionesPage : BasePage
    {

        #region DATOS TEMPLETES

        /// <summary>
        /// Este método carga el template del listview
        /// </summary>
        public DataTemplate SlideTemplate
        {
            // Every read of the property returns a new DataTemplate, and its factory lambda runs
            // once for each cell the list creates, so no view, binding or trigger is shared
            // between items.
            get
            {
                return new DataTemplate(() =>
                {
                    // The root of each cell is a Grid that fills the cell. It carries the tap
                    // recognizer, so a tap anywhere on the item, including inside the frame, goes
                    // to the same command.
                    var stackMain = new Grid()
                    {
                        BackgroundColor = (Color)App.Current.Resources["PrimaryBlue"],
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand
                    };

                    var tapElement = new TapGestureRecognizer();
                    // Inside a cell, BindingContext is the list item, so the command cannot be
                    // found on the item. Binding with source this starts from the page and walks
                    // to the page's BindingContext, where PlayElementMediaCommand is resolved.
                    tapElement.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PlayElementMediaCommand", source: this));
                    // The path "." binds to the cell's own BindingContext, so the command receives
                    // the tapped item object itself as its parameter.
                    tapElement.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    stackMain.GestureRecognizers.Add(tapElement);


                    var frameData = new Frame()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        CornerRadius = 10.0f,
                        BorderColor = (Color)App.Current.Resources["SecondaryBlue"],
                        BackgroundColor = (Color)App.Current.Resources["SecondaryBlue"],
                        Padding = 5.0f
                    };

                    var stackConten = new StackLayout()
                    {
                        Orientation = StackOrientation.Vertical
                    };


                    var stackData = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal
                    };


                    var chboxElement = new CheckBox()
                    {
                        Color = (Color)App.Current.Resources["PrimaryBlue"],
                        BackgroundColor = (Color)App.Current.Resources["SecondaryBlue"],
                        HorizontalOptions = LayoutOptions.Start

                    };

                    // The checkbox is enabled and visible only while the item's MediaGenerated is
                    // true, so an item without generated media shows no checkbox and cannot be
                    // marked selected.
                    chboxElement.SetBinding(CheckBox.IsCheckedProperty, "IsSelected");
                    chboxElement.SetBinding(CheckBox.IsEnabledProperty, "MediaGenerated");
                    chboxElement.SetBinding(CheckBox.IsVisibleProperty, "MediaGenerated");

                    stackData.Children.Add(chboxElement);


                    var labelTitle = new Label()
                    {
                        Padding = new Thickness(5, 0),
                        FontSize = (double)App.Current.Resources["FontMedium"],
                        TextColor = (Color)App.Current.Resources["PrimaryBlue"],
                        VerticalTextAlignment = TextAlignment.Center,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        FontAttributes = FontAttributes.Bold,
                        
                    };
                    // The title takes StartAndExpand so it absorbs the spare width after the
                    // checkbox and stays left-aligned.
                    labelTitle.SetBinding(Label.TextProperty, "Title");

                    stackData.Children.Add(labelTitle);


                    // EndAndExpand pushes the caption and the count toward the right end of their
                    // row.
                    var stackMedia = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.EndAndExpand
                    };

                    var lblMediaItems = new Label()
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        Style = (Style)App.Current.Resources["LabelDefaultStyle"],
                        FontSize = (double)App.Current.Resources["FontSmall"],
                        Text = "Media items:"
                    };

                    var labelMediaCount = new Label()
                    {
                        VerticalOptions = LayoutOptions.Center,
                        Style = (Style)App.Current.Resources["LabelDefaultStyle"],
                        FontSize = (double)App.Current.Resources["FontSmall"],
                    };
                    // The count is bound through the ListMedia path, so it shows the number of
                    // media entries in that item's collection.
                    labelMediaCount.SetBinding(Label.TextProperty, "ListMedia.Count");

                    stackMedia.Children.Add(lblMediaItems);
                    stackMedia.Children.Add(labelMediaCount);


                    // EndAndExpand on the vertical axis sends this row to the bottom of the frame.
                    // The padding of 8, 0, 10, 5 gives it a small inset from the left, right and
                    // bottom edges.
                    var stackNumInfo= new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.EndAndExpand,
                        Padding = new Thickness(8, 0, 10, 5)
                    };

                    // Gray is the base color and the label has no base text. Its text and styling
                    // come only from the visual states below, so a MediaStatus that matches no
                    // trigger leaves the label empty.
                    var labelInfo = new Label()
                    {
                        Style = (Style)App.Current.Resources["LabelDefaultStyle"],
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        TextColor = Color.Gray
                    };

                    // Each CompareStateTrigger turns on when the item's MediaStatus matches its
                    // Value. There are three triggers, one for each of the values "0", "1" and
                    // "2", and each one needs its own binding because each is a separate object
                    // inside this cell.
                    var triggerNoGenerado = new CompareStateTrigger { Value = "0" };
                    triggerNoGenerado.SetBinding(CompareStateTrigger.PropertyProperty, "MediaStatus");

                    var triggerRemoteOk = new CompareStateTrigger { Value = "1" };
                    triggerRemoteOk.SetBinding(CompareStateTrigger.PropertyProperty, "MediaStatus");

                    var triggerLocalOk = new CompareStateTrigger { Value = "2" };
                    triggerLocalOk.SetBinding(CompareStateTrigger.PropertyProperty, "MediaStatus");

                    //Alternativas
                    VisualStateManager.SetVisualStateGroups(labelInfo, new VisualStateGroupList
                    {
                        new VisualStateGroup
                        {
                            // All three states sit in one group, so only one can be active at a
                            // time. For example, MediaStatus "1" activates RemoteOK, which makes
                            // the label bold and dark green. If the status later changes to "2",
                            // RemoteOK's setters are removed and LocalOK applies italic, while the
                            // color falls back to the base gray.
                            States =
                                {
                                    new VisualState
                                    {
                                        // The Text setter's value is a Binding with source this.
                                        // The localized string is therefore read from the page
                                        // view model's T indexer with the given key, not from the
                                        // item.
                                        Name = "NoGenerado",
                                        StateTriggers = { triggerNoGenerado },
                                        Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Italic },
                                                    new Setter { Property = Label.TextColorProperty, Value = Color.DarkRed },
                                                    new Setter { Property = Label.TextProperty, Value = new Binding("BindingContext.T[AllAppDownload_NoDisponible]", source: this) } },
                                         
                                    },
                                   new VisualState
                                   {
                                        Name = "RemoteOK",
                                        StateTriggers = { triggerRemoteOk },
                                        Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                                                    new Setter { Property = Label.TextColorProperty, Value = Color.DarkGreen },
                                                    new Setter { Property = Label.TextProperty, Value = new Binding("BindingContext.T[AllAppDownload_DescargadoOk]", source: this) }
                                        },
                                         
                                    },
                                    new VisualState
                                    {
                                        Name = "LocalOK",
                                        StateTriggers = { triggerLocalOk },
                                        Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Italic },
                                                    new Setter { Property = Label.TextProperty, Value = new Binding("BindingContext.T[AllAppDownload_DescargadoPdte]", source: this) }
                                        },
                                         
                                    }
                                }

                            }
                    });

                    // End alignment keeps the duration and its suffix together on the right, after
                    // the status label takes the free space.
                    var labelDuration = new Label()
                    {
                        Padding = 0.0f,
                        VerticalTextAlignment = TextAlignment.Center,
                        FontSize = (double)App.Current.Resources["FontSmall"],
                        HorizontalOptions = LayoutOptions.End,
                        Style = (Style)App.Current.Resources["LabelDefaultStyle"]
                    };
                    labelDuration.SetBinding(Label.TextProperty, "Duration");

                    // A fixed "s" label follows the bound Duration, so a Duration of 12 reads as
                    // "12" then "s".
                    var labelSegundos = new Label()
                    {
                        Style = (Style)App.Current.Resources["LabelDefaultStyle"],
                        FontSize = (double)App.Current.Resources["FontSmall"],
                        Text = "s"
                    };


                    // The order of the children sets the left-to-right order in this row: status,
                    // then the number, then the unit.
                    stackNumInfo.Children.Add(labelInfo);
                    stackNumInfo.Children.Add(labelDuration);
                    stackNumInfo.Children.Add(labelSegundos);

                    // The order of the children here sets the vertical layout: the title row on
                    // top, the media count in the middle, the status row at the bottom.
                    stackConten.Children.Add(stackData);
                    stackConten.Children.Add(stackMedia);
                    stackConten.Children.Add(stackNumInfo);
                    
                    frameData.Content = stackConten;
                    stackMain.Children.Add(frameData);

                    // The root grid that is returned becomes the cell's view. The list then
                    // assigns the item as its BindingContext, and only then do the bindings above
                    // resolve.
                    return stackMain;
                });
            }
        }
        #endregion

    }
}
