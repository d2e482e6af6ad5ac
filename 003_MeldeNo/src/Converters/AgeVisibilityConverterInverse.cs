using System;
using System.Globalization;
using TalmeTix.SDK.GraphQL;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// True only for Abi, the avatar whose age is "Uni" rather than a school year.
    /// </summary>
    public class AgeVisibilityConverterInverse : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is EAvatar avatar && avatar == EAvatar.Abi;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
