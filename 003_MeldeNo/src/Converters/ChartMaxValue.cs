using System;
using System.Globalization;
using System.Linq;
using MeldeNo.Models;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// A Chart to the highest value it holds, as the double the chart axes take; 0 when it has
    /// no data.
    /// </summary>
    public class ChartMaxValue : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is Chart chart && chart.Data != null && chart.Data.Count > 0
                ? (double)chart.Data.Max(d => d.Value)
                : 0d;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
