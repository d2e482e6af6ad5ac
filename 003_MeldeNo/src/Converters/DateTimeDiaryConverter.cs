/*
 * Turns a bound date into the diary's day heading. Only the calendar day is compared with the
 * device's local today, and ConvertBack leaves the source unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// The diary's date line: "Today", "Yesterday", otherwise e.g. "Mon, 03 Feb 2020".
    /// </summary>
    public class DateTimeDiaryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-date value gives an empty heading rather than null.
            if (!(value is DateTime date))
                return string.Empty;
            if (date.Date == DateTime.Today)
                return "Today";
            // The time part is dropped before comparing, so 23:59 on the previous day still shows
            // "Yesterday".
            if (date.Date == DateTime.Today.AddDays(-1))
                return "Yesterday";
            return date.ToString("ddd, dd MMM yyyy", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
