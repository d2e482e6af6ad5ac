/*
 * Builds the item template for a tooltip on the progress page: a bold white "Veg" heading, a thin
 * white rule, then one horizontal row that pairs a day name with a value. Both texts in the row
 * come from bindings, so the template fits any item object that exposes DayOfTheWeek and Value
 * properties, while the page supplies the shared colors.
 */
using MeldeNo.ViewModels;
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        /// <summary>
        /// Static, so it needs no page instance, and it returns a new DataTemplate on each call.
        /// </summary>
        private static DataTemplate CreateVegDayTemplate()
        {
            // The factory lambda runs each time a view is needed, so every item gets its own
            // labels and layouts rather than sharing one set.
            return new DataTemplate(() =>
            {
                var container = new StackLayout
                {
                    BackgroundColor = ItemBackgroundColor
                };

                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12d,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Veg",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);
                container.Children.Add(titleLabel);

                var separator = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75,
                    Color = Color.White
                };
                container.Children.Add(separator);

                // Horizontal row with zero spacing and 3-unit padding, where StartAndExpand and
                // EndAndExpand on its two labels push the day to the left edge and the value to
                // the right.
                var row = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = ItemBackgroundColor,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };

                var dayLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12d,
                    TextColor = DayTextColor,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // Resolved against each item's BindingContext, so the text follows the item rather
                // than the page.
                dayLabel.SetBinding(Label.TextProperty, new Binding("DayOfTheWeek"));
                row.Children.Add(dayLabel);

                var valueLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12d,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The format string prefixes the bound value, so a Value of 42 displays as " :
                // 42".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
                row.Children.Add(valueLabel);

                container.Children.Add(row);

                return container;
            });
        }
    }
}
