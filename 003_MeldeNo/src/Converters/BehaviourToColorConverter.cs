/*
 * Maps an EBehaviour value to a colour looked up by key in the application's resources. Unlisted
 * values, other types, or a missing resource give Color.Default.
 */
using System;
using System.Globalization;
using TalmeTix.SDK.GraphQL;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// EBehaviour to the app's colour resource for it (the colours of the App.xaml indicator
    /// styles); Color.Default when there is none.
    /// </summary>
    public class BehaviourToColorConverter : IValueConverter
    {
        /// <summary>
        /// The constant patterns match only a boxed EBehaviour. Any other type, null included,
        /// falls to default.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string key;
            switch (value)
            {
                case EBehaviour.Exercise: key = "StepsColor"; break;
                case EBehaviour.Food: key = "FoodsColor"; break;
                case EBehaviour.Sleeping: key = "SleepingColor"; break;
                case EBehaviour.ScreenTime: key = "ScreenTimeColor"; break;
                // Drinking and Alcohol share one key, so both get the same colour.
                case EBehaviour.Drinking:
                case EBehaviour.Alcohol: key = "DrinkingColor"; break;
                case EBehaviour.Smoking: key = "SmokingColor"; break;
                default: return Color.Default;
            }
            // With no current Application or no such key, Color.Default is returned. A value that
            // is found is returned as stored, without checking that it is a Color.
            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var color)
                ? color
                : Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
