using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// A number (or numeric text) to text with a fixed count of decimals, the parameter or 1
    /// (7.5 and 8 show as "7.5" and "8.0"); other text such as "-" is shown as it is.
    /// </summary>
    public class FixedDecimalPointConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var decimals = int.TryParse(parameter?.ToString(), out var count) ? count : 1;
            return double.TryParse(value?.ToString(), NumberStyles.Float, culture, out var number)
                ? number.ToString("F" + decimals, culture)
                : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
