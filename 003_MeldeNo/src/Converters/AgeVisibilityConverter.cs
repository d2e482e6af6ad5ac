using System;
using System.Globalization;
using TalmeTix.SDK.GraphQL;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// True for an avatar whose age is a school year ("Year 8"); Abi, whose age is "Uni"
    /// (Constants.Avatars), gives false.
    /// </summary>
    public class AgeVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is EAvatar avatar && avatar != EAvatar.Abi;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
