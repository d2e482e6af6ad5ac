using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// True when the bound text holds something other than white space.
    /// </summary>
    public class TextToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !string.IsNullOrWhiteSpace(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
