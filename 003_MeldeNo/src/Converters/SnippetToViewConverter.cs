using System;
using System.Globalization;
using MeldeNo.Content.ZALRANEX.Models;
using Xamarin.Forms;

namespace MeldeNo.Converters
{
    /// <summary>
    /// A content Snippet to its view: a holder whose content is filled in once the snippet has
    /// built its element.
    /// </summary>
    public class SnippetToViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Snippet snippet))
                return null;
            var holder = new ContentView();
            Load(holder, snippet);
            return holder;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;

        private static async void Load(ContentView holder, Snippet snippet)
        {
            holder.Content = await snippet.GetElement();
        }
    }
}
