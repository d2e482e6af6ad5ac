/*
 * Builds the item template for diary dates. Each item becomes a centred, tappable label wrapped in
 * a padded stack, a one-row grid and a content view. The label's text comes through a converter
 * that is looked up by key, first in the page's resources and then in the application's.
 */
using MeldeNo.Models;
using MeldeNo.Views.Base;
using Syncfusion.SfChart.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;

namespace MeldeNo.Views.Tabs
{
    public partial class DiaryPage : AppBasePage
    {
        private DataTemplate CreateDateTemplate()
        {
            return new DataTemplate(() =>
            {
                var dateLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 15,
                    TextColor = Color.Black
                };
                // The "." path binds the label to the whole item. The converter is resolved once
                // for each created item and may be null.
                dateLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.TwoWay, FindConverter("dateDiary")));

                var dateTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Every generated label shares the page's one tap handler.
                dateTap.Tapped += TapGestureRecognizer_Tapped;
                dateLabel.GestureRecognizers.Add(dateTap);

                var dateStack = new StackLayout { Padding = new Thickness(10) };
                dateStack.Children.Add(dateLabel);

                var dateGrid = new Grid();
                dateGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                dateGrid.Children.Add(dateStack);

                return new ContentView { Content = dateGrid };
            });
        }

        private IValueConverter FindConverter(string key)
        {
            object value;
            // Page resources take precedence. If an entry is found here but is not a converter,
            // the result is null and the application resources are not checked.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            // A null result leaves the binding with no converter.
            return null;
        }
    }
}
