using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// bool to its opposite, both ways; a null or non-bool value counts as false.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => !(value is bool b && b);
    }
}
