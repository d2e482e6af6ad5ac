using System;
using System.Globalization;
using MeldeNo.Extensions;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// EBehaviour to its title, the enum's [Description] (e.g. Food shows as "Diet").
    /// </summary>
    public class BehaviourToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => (value as Enum)?.GetDescription();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
