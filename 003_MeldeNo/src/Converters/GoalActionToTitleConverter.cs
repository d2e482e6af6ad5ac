using System;
using System.Globalization;
using System.Text.RegularExpressions;
using MeldeNo.Models;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// A GoalActions value to its words, e.g. ReduceScreenTime to "Reduce Screen Time".
    /// </summary>
    public class GoalActionToTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is GoalActions action ? Regex.Replace(action.ToString(), "\\B([A-Z])", " $1") : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
