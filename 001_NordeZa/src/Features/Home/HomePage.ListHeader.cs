/*
 * Builds a fixed two-column header row, labelled "Titulo" and "Slides", for a list on the home
 * page; the method is static and keeps no state, so each call returns a new grid.
 */
using Autofac;
using NordeZa.Base;
using NordeZa.Models;
using NordeZa.Services;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Syncfusion.ListView.XForms;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    public partial class HomePage : BasePage
    {
		private static Grid CreateListHeaderView()
		{
			var header = new Grid
			{
				ColumnSpacing = 2,
				HeightRequest = 28
			};
			// Star widths split the width left after the 2-unit column spacing 8:2; at 300 wide,
			// 298 gives columns of 238.4 and 59.6.
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

			var titleLabel = new Label { Text = "Titulo" };
			// A dynamic resource looks the style up by key, so replacing "LabelHeaderStyle" in
			// resources restyles the header.
			titleLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelHeaderStyle");
			header.Children.Add(titleLabel, 0, 0);

			var slidesLabel = new Label { Text = "Slides" };
			slidesLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelHeaderStyle");
			// Column 1, row 0 puts this label beside the title in the narrower column.
			header.Children.Add(slidesLabel, 1, 0);

			return header;
		}
	}
}
