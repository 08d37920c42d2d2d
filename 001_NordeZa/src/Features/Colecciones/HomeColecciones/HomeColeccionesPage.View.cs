/*
 * Builds the page's whole view in code: a header with an icon, a report title and a right-to-left
 * wrap of sections; a select-all checkbox row; and a pull-to-refresh grid list of elements, all
 * layered in an absolute layout with a status label and busy indicators. InitializeComponent fills
 * Resources and the three templates first, then the named fields, registers names, and sets
 * Content last.
 */
using System;
using AiForms.Layouts;
using NordeZa.Base;
using NordeZa.Controls.ActivityIndicator;
using NordeZa.Converters;
using NordeZa.Enums;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.SfPullToRefresh.XForms;
using Xamarin.Forms;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    public partial class HomeColeccionesPage : BasePage
    {
        private HomeColeccionesPage HomeColecciones;
        private DataTemplate FooterTemplate, ItemTemplate, SelectedItemTemplate;
        private AbsoluteLayout PagebackgroundHomeColecciones;
        private Grid areaHeader;
        private Label ReportTitle;
        private RepeatableWrapLayout sectionsFirstRowListView;
        private StackLayout areaCentral;
        private ScrollView scrlElementos;
        private SfListView ElementosList;
        private ProgressRing homeColeccionesRing;
        private Xamarin.Forms.ActivityIndicator homeColeccionesActivity;

        /// <summary>
        /// FindResource checks page resources, then application resources, and throws if neither
        /// has the key. BusyTrigger adds only the conditions whose arguments are non-null, so (UWP,
        /// null, false) hides the indicator on UWP whatever IsBusy holds.
        /// </summary>
        private void InitializeComponent()
        {
            T FindResource<T>(string key) =>
                Resources != null && Resources.TryGetValue(key, out var value)
                    ? (T)value
                    : (T)Application.Current.Resources[key];

            var platformsConverter = new PlatformsConverter();
            var commonImageSourceConverter = new CommonImageSourceConverter();

            MultiTrigger BusyTrigger(Type targetType, Platforms? platform, string isBusy, bool visible)
            {
                var trigger = new MultiTrigger(targetType);
                if (platform.HasValue)
                {
                    trigger.Conditions.Add(new BindingCondition
                    {
                        Binding = new Binding(".", converter: platformsConverter),
                        Value = platform.Value
                    });
                }
                if (isBusy != null)
                {
                    trigger.Conditions.Add(new BindingCondition
                    {
                        Binding = new Binding("IsBusy", BindingMode.TwoWay),
                        Value = isBusy
                    });
                }
                trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = visible });
                return trigger;
            }

            var resources = new ResourceDictionary
            {
                { "PlatformsConverter", platformsConverter },
                { "CommonImageSourceConverter", commonImageSourceConverter },
            };
            Resources = resources;

            var footerTemplateLoader = new FooterTemplateLoader { root = this };
            FooterTemplate = new DataTemplate(footerTemplateLoader.LoadDataTemplate);
            footerTemplateLoader.parentValues = new object[] { FooterTemplate, resources, this };
            resources.Add("FooterTemplate", FooterTemplate);

            var itemTemplateLoader = new ItemTemplateLoader { root = this };
            ItemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { ItemTemplate, resources, this };
            resources.Add("ItemTemplate", ItemTemplate);

            var selectedItemTemplateLoader = new SelectedItemTemplateLoader { root = this };
            SelectedItemTemplate = new DataTemplate(selectedItemTemplateLoader.LoadDataTemplate);
            selectedItemTemplateLoader.parentValues = new object[] { SelectedItemTemplate, resources, this };
            resources.Add("SelectedItemTemplate", SelectedItemTemplate);

            BackgroundColor = FindResource<Color>("PrimaryBlue");
            Title = "Slides";

            PagebackgroundHomeColecciones = new AbsoluteLayout
            {
                BackgroundColor = FindResource<Color>("PrimaryBlue")
            };

            var mainLayout = new StackLayout
            {
                BackgroundColor = FindResource<Color>("PrimaryBlue")
            };
            AbsoluteLayout.SetLayoutBounds(mainLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainLayout, AbsoluteLayoutFlags.All);

            areaHeader = new Grid
            {
                Padding = new Thickness(20, 15, 0, 0),
                TranslationX = -10,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(5.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(3.5, GridUnitType.Star) }
                },
                BackgroundColor = FindResource<Color>("PrimaryBlue")
            };

            var headerIcon = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 32,
                HeightRequest = 32
            };
            headerIcon.SetBinding(CachedImage.SourceProperty,
                new Binding(".", converter: commonImageSourceConverter, source: "ico_collection_blanco.svg"));
            areaHeader.Children.Add(headerIcon, 0, 0);

            ReportTitle = new Label
            {
                MaxLines = 2,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.White,
                Style = FindResource<Style>("LabelDefaultStyle")
            };
            ReportTitle.SetBinding(Label.TextProperty, "CurrentReport.Title");
            areaHeader.Children.Add(ReportTitle, 1, 0);

            sectionsFirstRowListView = new RepeatableWrapLayout
            {
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            sectionsFirstRowListView.SetBinding(RepeatableWrapLayout.ItemsSourceProperty, "SeccionesFirstRow");
            sectionsFirstRowListView.SetValue(WrapLayout.IsSquareProperty, false);
            sectionsFirstRowListView.SetValue(WrapLayout.SpacingProperty, 10d);
            var sectionTemplateLoader = new SectionTemplateLoader { root = this };
            var sectionTemplate = new DataTemplate(sectionTemplateLoader.LoadDataTemplate);
            sectionTemplateLoader.parentValues = new object[]
            {
                sectionTemplate, sectionsFirstRowListView, areaHeader, mainLayout, PagebackgroundHomeColecciones, this
            };
            sectionsFirstRowListView.SetValue(RepeatableWrapLayout.ItemTemplateProperty, sectionTemplate);
            areaHeader.Children.Add(sectionsFirstRowListView, 2, 0);
            mainLayout.Children.Add(areaHeader);

            var selectAllArea = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsVisible = true,
                Margin = new Thickness(8, 5)
            };
            var selectAllRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(5, 0)
            };
            selectAllRow.SetBinding(VisualElement.IsVisibleProperty, "hayElementos");

            var selectAllCheckBox = new CheckBox
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Color = Color.White,
                BackgroundColor = FindResource<Color>("PrimaryBlue")
            };
            selectAllCheckBox.CheckedChanged += CheckBox_CheckedChanged;
            selectAllRow.Children.Add(selectAllCheckBox);

            selectAllRow.Children.Add(new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                Text = "Seleccionar todo",
                FontSize = FindResource<double>("FontSmall"),
                Margin = new Thickness(5, 0, 0, 0)
            });
            selectAllArea.Children.Add(selectAllRow);
            mainLayout.Children.Add(selectAllArea);

            areaCentral = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = FindResource<Color>("PrimaryBlue")
            };
            scrlElementos = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 0),
                FlowDirection = FlowDirection.LeftToRight
            };
            var elementosGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                BackgroundColor = FindResource<Color>("PrimaryBlue")
            };

            var pullToRefresh = new SfPullToRefresh();
            Grid.SetRow(pullToRefresh, 1);
            Grid.SetColumn(pullToRefresh, 0);

            ElementosList = new SfListView();
            ElementosList.SetValue(SfListView.ItemsSourceChangeCachingStrategyProperty, ItemsSourceChangeCachingStrategy.RecycleItems);
            ElementosList.SetBinding(SfListView.ItemsSourceProperty, "Elementos");
            ElementosList.SetBinding(SfListView.SelectedItemProperty, "SelectedElemento");
            ElementosList.VerticalOptions = LayoutOptions.FillAndExpand;
            ElementosList.BackgroundColor = FindResource<Color>("PrimaryBlue");
            ElementosList.Style = FindResource<Style>("SFListViewDefault");
            ElementosList.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None;
            ElementosList.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(5));
            ElementosList.FooterTemplate = this.FooterTemplate;
            ElementosList.ItemTemplate = this.ItemTemplate;
            ElementosList.SelectedItemTemplate = this.SelectedItemTemplate;
            ElementosList.ItemHolding += ElementosList_ItemHolding;

            var gridLayout = new Syncfusion.ListView.XForms.GridLayout();
            gridLayout.SetBinding(Syncfusion.ListView.XForms.GridLayout.SpanCountProperty, "ModoVistaItems");
            ElementosList.LayoutManager = gridLayout;

            pullToRefresh.PullableContent = ElementosList;
            elementosGrid.Children.Add(pullToRefresh);
            scrlElementos.Content = elementosGrid;
            areaCentral.Children.Add(scrlElementos);
            mainLayout.Children.Add(areaCentral);
            PagebackgroundHomeColecciones.Children.Add(mainLayout);

            var statusLabel = new Label
            {
                TextColor = Color.White,
                BackgroundColor = FindResource<Color>("PrimaryBlue"),
                FontAttributes = FontAttributes.Italic,
                FontSize = FindResource<double>("FontMicro"),
                Padding = new Thickness(10),
                Margin = new Thickness(0, 30, 0, 0),
                HorizontalTextAlignment = TextAlignment.Center
            };
            statusLabel.SetBinding(Label.TextProperty, "MsgStatus");
            AbsoluteLayout.SetLayoutBounds(statusLabel, new Rectangle(0.5, 0.65, 0.4, 150));
            AbsoluteLayout.SetLayoutFlags(statusLabel,
                AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);
            statusLabel.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            PagebackgroundHomeColecciones.Children.Add(statusLabel);

            homeColeccionesRing = new ProgressRing
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(homeColeccionesRing, new Rectangle(1, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(homeColeccionesRing, AbsoluteLayoutFlags.All);
            homeColeccionesRing.Triggers.Add(BusyTrigger(typeof(ProgressRing), Platforms.UWP, "True", true));
            homeColeccionesRing.Triggers.Add(BusyTrigger(typeof(ProgressRing), null, "False", false));
            PagebackgroundHomeColecciones.Children.Add(homeColeccionesRing);

            homeColeccionesActivity = new Xamarin.Forms.ActivityIndicator
            {
                IsRunning = true,
                Scale = 2,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Color = Color.White
            };
            AbsoluteLayout.SetLayoutBounds(homeColeccionesActivity,
                new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(homeColeccionesActivity, AbsoluteLayoutFlags.PositionProportional);
            var activityType = typeof(Xamarin.Forms.ActivityIndicator);
            homeColeccionesActivity.Triggers.Add(BusyTrigger(activityType, Platforms.Android, "True", true));
            homeColeccionesActivity.Triggers.Add(BusyTrigger(activityType, Platforms.iOS, "True", true));
            homeColeccionesActivity.Triggers.Add(BusyTrigger(activityType, Platforms.macOS, "True", true));
            homeColeccionesActivity.Triggers.Add(BusyTrigger(activityType, null, "False", false));
            homeColeccionesActivity.Triggers.Add(BusyTrigger(activityType, Platforms.UWP, null, false));
            PagebackgroundHomeColecciones.Children.Add(homeColeccionesActivity);

            HomeColecciones = this;

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);

            void Register(string name, object element)
            {
                nameScope.RegisterName(name, element);
                if (element is Element namedElement && namedElement.StyleId == null)
                {
                    namedElement.StyleId = name;
                }
            }

            Register("HomeColecciones", this);
            Register("FooterTemplate", FooterTemplate);
            Register("ItemTemplate", ItemTemplate);
            Register("SelectedItemTemplate", SelectedItemTemplate);
            Register("PagebackgroundHomeColecciones", PagebackgroundHomeColecciones);
            Register("areaHeader", areaHeader);
            Register("ReportTitle", ReportTitle);
            Register("sectionsFirstRowListView", sectionsFirstRowListView);
            Register("areaCentral", areaCentral);
            Register("scrlElementos", scrlElementos);
            Register("ElementosList", ElementosList);
            Register("homeColeccionesRing", homeColeccionesRing);
            Register("homeColeccionesActivity", homeColeccionesActivity);

            Content = PagebackgroundHomeColecciones;
        }

        private sealed class FooterTemplateLoader
        {
            internal HomeColeccionesPage root;
            internal object[] parentValues;

            /// <summary>
            /// The list footer is an empty StackLayout.
            /// </summary>
            internal object LoadDataTemplate() => new StackLayout();
        }

        private sealed class ItemTemplateLoader
        {
            internal HomeColeccionesPage root;
            internal object[] parentValues;

            /// <summary>
            /// Item and selected-item rows are both built from the page's SlideTemplate, which must
            /// be set before the list creates rows.
            /// </summary>
            internal object LoadDataTemplate() => root.SlideTemplate.CreateContent();
        }

        private sealed class SelectedItemTemplateLoader
        {
            internal HomeColeccionesPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.SlideTemplate.CreateContent();
        }

        private sealed class SectionTemplateLoader
        {
            internal HomeColeccionesPage root;
            internal object[] parentValues;

            /// <summary>
            /// Each section view comes from the page's CreateSectionView.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateSectionView();
        }
    }
}
