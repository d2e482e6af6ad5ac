using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// DateTime to text in the parameter's format, or dd/MM/yy like the date pickers; no date
    /// gives an empty text.
    /// </summary>
    public class DateTimeFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DateTime date ? date.ToString(parameter as string ?? "dd/MM/yy", culture) : string.Empty;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
