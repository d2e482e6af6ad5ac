/*
 * Negates a boolean in both directions for XAML bindings, so Convert and ConvertBack are the same
 * operation.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Content.Common
{
    class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An unchecked cast, so a null or non-boolean value throws.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
