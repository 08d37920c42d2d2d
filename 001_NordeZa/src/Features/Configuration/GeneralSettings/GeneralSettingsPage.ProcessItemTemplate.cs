/*
 * Builds the card that displays each process item, laid out in code rather than in XAML. The
 * returned template binds to the item's start date, its processed, error and total counters and
 * its active flag. Styles and colours come through FindPageResource, which looks in the page's own
 * resources first and then in the application's.
 */
using NordeZa.Base;
using NordeZa.Enums;
using NordeZa.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Configuration.GeneralSettings
{
	public partial class GeneralSettingsPage : BasePage
	{
		private DataTemplate CreateProcessItemTemplate()
		{
			// The factory lambda runs once for each displayed item, so every item gets its own
			// Frame, grid and labels, and their bindings resolve against that item's
			// BindingContext.
			return new DataTemplate(() =>
			{
				var card = new Frame
				{
					CornerRadius = 10f,
					Margin = new Thickness(5d)
				};
				card.BackgroundColor = (Color)FindPageResource("SecondaryBlue");

				var grid = new Grid();
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				// Star widths split the row 4:5:1. On a 300-unit-wide grid that gives 120 to the
				// date, 150 to the counters and 30 to the spinner.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

				var startDateLabel = new Label
				{
					Style = (Style)FindPageResource("LabelDefaultStyle")
				};
				startDateLabel.SetBinding(Label.TextProperty, "FechaInicio");
				Grid.SetRow(startDateLabel, 0);
				Grid.SetColumn(startDateLabel, 0);
				grid.Children.Add(startDateLabel);

				var countersLayout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				Grid.SetRow(countersLayout, 0);
				Grid.SetColumn(countersLayout, 1);

				var processedLabel = new Label
				{
					TextColor = Color.DarkGreen,
					Style = (Style)FindPageResource("LabelDefaultStyle")
				};
				processedLabel.SetBinding(Label.TextProperty, "ElementosProcesados");
				countersLayout.Children.Add(processedLabel);

				// The slash labels separate the bound values so the counters read
				// processed/errors/total, for example 8/2/10.
				countersLayout.Children.Add(new Label
				{
					Text = "/",
					Style = (Style)FindPageResource("LabelDefaultStyle")
				});

				var errorLabel = new Label
				{
					TextColor = Color.DarkRed,
					Style = (Style)FindPageResource("LabelDefaultStyle")
				};
				errorLabel.SetBinding(Label.TextProperty, "ElementosError");
				countersLayout.Children.Add(errorLabel);

				countersLayout.Children.Add(new Label
				{
					Text = "/",
					Style = (Style)FindPageResource("LabelDefaultStyle")
				});

				var totalLabel = new Label
				{
					FontAttributes = FontAttributes.Bold,
					Style = (Style)FindPageResource("LabelDefaultStyle")
				};
				totalLabel.SetBinding(Label.TextProperty, "ElementosTotales");
				countersLayout.Children.Add(totalLabel);

				grid.Children.Add(countersLayout);

				var runningIndicator = new ActivityIndicator
				{
					HorizontalOptions = LayoutOptions.Center,
					WidthRequest = 24d,
					HeightRequest = 24d
				};
				Grid.SetRow(runningIndicator, 0);
				Grid.SetColumn(runningIndicator, 2);
				// The single Activa flag drives enabled state, spinning and visibility together,
				// so the indicator is shown and animated only while the item is active.
				runningIndicator.SetBinding(VisualElement.IsEnabledProperty, "Activa");
				runningIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "Activa");
				runningIndicator.SetBinding(VisualElement.IsVisibleProperty, "Activa");
				grid.Children.Add(runningIndicator);

				card.Content = grid;
				return card;
			});
		}

		private object FindPageResource(string key)
		{
			// Page-level keys take precedence. A key found in neither dictionary makes the
			// application indexer throw KeyNotFoundException.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
