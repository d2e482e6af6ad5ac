using System;
using System.Globalization;
using TalmeTix.SDK.GraphQL;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// EBehaviour to the behaviour's icon, the same files the diary cards and module tiles use;
    /// None (and anything else) has no icon.
    /// </summary>
    public class GoalBehaviourToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case EBehaviour.Exercise: return "ic_physical_activity.png";
                case EBehaviour.Food: return "ic_diet.png";
                case EBehaviour.Sleeping: return "ic_sleep.png";
                case EBehaviour.ScreenTime: return "ic_screen_time.png";
                case EBehaviour.Drinking:
                case EBehaviour.Alcohol: return "ic_alcohol.png";
                case EBehaviour.Smoking: return "ic_cigarette.png";
                case EBehaviour.Feeling: return "ic_emoticon_placeholder.png";
                default: return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
