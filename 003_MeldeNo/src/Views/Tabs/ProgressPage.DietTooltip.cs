/*
 * Builds the per-item view template for diet-day entries on the progress page. Each created view
 * is a dark vertical stack holding a fixed "Diet" heading, a thin white divider, and a horizontal
 * row that shows the item's day on the left and its value on the right.
 */
using System.ComponentModel;
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    [DesignTimeVisible(false)]
    public partial class ProgressPage : AppBasePage
    {
        /// <summary>
        /// Returns a new template on each call; the views themselves are built only when the
        /// template is instantiated for an item.
        /// </summary>
        private DataTemplate CreateDietDayTemplate()
        {
            return new DataTemplate(() =>
            {
                // Runs once per instantiated view, so the page's current ItemBackgroundColor and
                // DayTextColor are read at that moment, and later changes only reach views created
                // afterwards.
                var darkBackground = ItemBackgroundColor;

                var container = new StackLayout
                {
                    BackgroundColor = darkBackground
                };

                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12d,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Diet",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);
                container.Children.Add(titleLabel);

                var divider = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75,
                    Color = Color.White
                };
                container.Children.Add(divider);

                // Zero spacing with StartAndExpand and EndAndExpand on the two labels pushes the
                // day to the left edge and the value to the right edge.
                var row = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = darkBackground,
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
                // Resolves against the item set as this view's binding context, so each row shows
                // its own day.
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
                // The format prefixes a separator, so a Value of 5 displays as " :  5".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
                row.Children.Add(valueLabel);

                container.Children.Add(row);

                return container;
            });
        }
    }
}
