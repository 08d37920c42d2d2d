/*
 * Builds, in code, the template that draws each item of the home page's collection as a tappable
 * card showing a title, a date, a download-status label and a slide count, each bound to a
 * property of the item. Colors, font sizes and styles come from GetResource, which checks the
 * page's own resources before the application's. Tapping a card runs a command on the page's
 * binding context and passes it the item. The status label's text and look are chosen by visual
 * states driven by the item's ElementsDownloaded value.
 */
using NordeZa.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    public partial class HomePage : BasePage
    {
        private DataTemplate CreateCollectionItemTemplate()
        {
            // The factory delegate runs for each realized item, so every card gets its own new
            // views, and the item becomes their binding context.
            return new DataTemplate(() =>
            {
                var root = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)GetResource("PrimaryBlue")
                };

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The source is the page, so the path goes through the page's binding context and
                // not the item's, and all cards share one command on the page.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ViewCollectionCommand", source: this));
                // The "." path sends the whole bound item as the command parameter, so the command
                // knows which card was tapped.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                root.GestureRecognizers.Add(tap);

                var frame = new Frame
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = 10f,
                    BorderColor = (Color)GetResource("SecondaryBlue"),
                    BackgroundColor = (Color)GetResource("SecondaryBlue"),
                    Padding = new Thickness(5)
                };

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(3)
                };

                var header = new Grid
                {
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("7*,3*"),
                    RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto")
                };

                var titleLabel = new Label
                {
                    Padding = new Thickness(5, 0),
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontSize = (double)GetResource("FontMedium"),
                    TextColor = (Color)GetResource("PrimaryBlue"),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontAttributes = FontAttributes.Bold
                };
                titleLabel.SetBinding(Label.TextProperty, "Title");
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 0);
                header.Children.Add(titleLabel);

                // The date is end-aligned in the narrow right column, so it sits flush with the
                // card's right edge.
                var dateLabel = new Label
                {
                    Padding = new Thickness(5, 0),
                    FontSize = (double)GetResource("FontMicro"),
                    TextColor = (Color)GetResource("PrimaryBlue"),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    FontAttributes = FontAttributes.Bold
                };
                dateLabel.SetBinding(Label.TextProperty, "DateCreated");
                Grid.SetRow(dateLabel, 0);
                Grid.SetColumn(dateLabel, 1);
                header.Children.Add(dateLabel);

                content.Children.Add(header);

                // EndAndExpand pushes the footer to the bottom of the card when the frame is
                // taller than its content.
                var footer = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };

                var statusLabel = new Label
                {
                    Style = (Style)GetResource("LabelDefaultStyle"),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Gray,
                    Padding = new Thickness(5, 0)
                };

                // The two states trigger on the same bound ElementsDownloaded value compared
                // against "True" and "False", so at most one of them should match at a time.
                var statusGroup = new VisualStateGroup();

                var remoteState = new VisualState { Name = "Remote" };
                var remoteTrigger = new CompareStateTrigger { Value = "True" };
                remoteTrigger.SetBinding(CompareStateTrigger.PropertyProperty, "ElementsDownloaded");
                remoteState.StateTriggers.Add(remoteTrigger);
                remoteState.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
                remoteState.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.DarkGreen });
                // This binding also uses the page as its source, so the status text comes from the
                // T indexer on the page's binding context and not from the item.
                remoteState.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("BindingContext.T[AllApp_VistoOk]", source: this) });
                statusGroup.States.Add(remoteState);

                var localState = new VisualState { Name = "Local" };
                var localTrigger = new CompareStateTrigger { Value = "False" };
                localTrigger.SetBinding(CompareStateTrigger.PropertyProperty, "ElementsDownloaded");
                localState.StateTriggers.Add(localTrigger);
                // The Local state sets no text color, so the label keeps the gray set when it was
                // created.
                localState.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Italic });
                localState.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("BindingContext.T[AllApp_VistoNo]", source: this) });
                statusGroup.States.Add(localState);

                // Adding the group to the label ties the triggers to the label, and the label's
                // binding context is the item.
                VisualStateManager.GetVisualStateGroups(statusLabel).Add(statusGroup);
                footer.Children.Add(statusLabel);

                var slideCountLabel = new Label
                {
                    Padding = new Thickness(0, 0, 1, 0),
                    Style = (Style)GetResource("LabelDefaultStyle")
                };
                // Only the number is bound. The fixed "slide(s)" label that follows adds the unit.
                slideCountLabel.SetBinding(Label.TextProperty, "SlideCount");
                footer.Children.Add(slideCountLabel);

                var slidesLabel = new Label
                {
                    Style = (Style)GetResource("LabelDefaultStyle"),
                    FontAttributes = FontAttributes.Italic,
                    FontSize = (double)GetResource("FontMicro"),
                    Text = "slide(s)"
                };
                footer.Children.Add(slidesLabel);

                content.Children.Add(footer);
                frame.Content = content;
                root.Children.Add(frame);

                return root;
            });
        }

        /// <summary>
        /// Looks in the page's dictionary first, so a page can override an application-wide key. If
        /// the page has no such key, the application's indexer is used. Each caller casts the
        /// result to the type it expects, such as Color or double.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
