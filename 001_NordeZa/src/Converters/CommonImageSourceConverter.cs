using System;
using System.Globalization;
using Xamarin.Forms;

namespace NordeZa.Converters
{
    /// <summary>
    /// Turns an image name such as "logo.svg" into the source of the image embedded under
    /// Resources/Assets, addressed as resource://NordeZa.Resources.Assets.logo.svg.
    /// </summary>
    public class CommonImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var name = value as string;
            if (string.IsNullOrEmpty(name))
                return null;
            return new UriImageSource { Uri = new Uri("resource://NordeZa.Resources.Assets." + name) };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
