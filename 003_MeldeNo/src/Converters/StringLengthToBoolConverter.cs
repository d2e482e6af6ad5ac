using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// True when the bound text has at least one character.
    /// </summary>
    public class StringLengthToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !string.IsNullOrEmpty(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
