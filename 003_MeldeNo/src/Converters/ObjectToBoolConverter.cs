using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// True when the bound value (e.g. an ImageSource) is set.
    /// </summary>
    public class ObjectToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
