using System;
using System.Globalization;
using NordeZa.Enums;
using Xamarin.Forms;

namespace NordeZa.Converters
{
    /// <summary>
    /// Gives the platform the app runs on, whatever the bound value.
    /// </summary>
    public class PlatformsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enum.Parse(typeof(Platforms), Device.RuntimePlatform, true);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
