using System;
using System.Globalization;
using MeldeNo.Models;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// A ProgressData's AverageChartData to its average rounded to one decimal (it holds fields,
    /// which a binding path cannot reach); null when there is no average.
    /// </summary>
    public class ChartAverage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is AverageChartData average ? (object)Math.Round(average.AverageValue, 1) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
