/*
 * Shows a goal action's description text. A value that is not a GoalActionDetail, null included,
 * gives null, and edits in the view are never written back to the source.
 */
using System;
using System.Globalization;
using MeldeNo.Models;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// A GoalActionDetail to its description text.
    /// </summary>
    public class GoalActionToDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => (value as GoalActionDetail)?.GoalActionDescription;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
