/*
 * Builds the reusable template for one sleep entry in a tooltip: a fixed bold "Sleep" heading, a
 * one-pixel white divider, then a row with the item's day name and value. The data comes only from
 * two bindings, DayOfTheWeek and Value, resolved against each item's binding context. The page's
 * shared DayTextColor and ItemBackgroundColor values set the colours.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        private static DataTemplate CreateSleepItemTemplate()
        {
            // The factory lambda runs each time the template is instantiated, so every item gets
            // its own new labels and layouts instead of sharing views.
            return new DataTemplate(() =>
            {
                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Sleep",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);

                var divider = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 1,
                    Color = Color.White
                };

                var dayLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    TextColor = DayTextColor,
                    VerticalTextAlignment = TextAlignment.Center
                };
                dayLabel.SetBinding(Label.TextProperty, new Binding("DayOfTheWeek"));

                var valueLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The format puts a separator before the bound value, so a Value of 7 renders as "
                // :  7" next to the day name.
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));

                var valueRow = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = ItemBackgroundColor,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                // Inside this horizontal row, StartAndExpand on the day label and EndAndExpand on
                // the value label push them to opposite edges.
                valueRow.Children.Add(dayLabel);
                valueRow.Children.Add(valueLabel);

                var container = new StackLayout
                {
                    BackgroundColor = ItemBackgroundColor
                };
                container.Children.Add(titleLabel);
                container.Children.Add(divider);
                // The order of these Add calls sets the vertical order: heading, then divider,
                // then the day and value row.
                container.Children.Add(valueRow);

                return container;
            });
        }
    }
}
