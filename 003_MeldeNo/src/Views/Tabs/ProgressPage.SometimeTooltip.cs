/*
 * Builds the item template for the "Sometime food" tooltip entries. Each item gets a vertical
 * stack with a fixed bold title, a thin white divider and a horizontal row that pairs the item's
 * day with its value. Its colours come from static members of the page shared with the other item
 * templates.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        private static DataTemplate CreateSometimeFoodTemplate()
        {
            // The factory runs once for each item the template renders, so no views are shared
            // between items and the bindings below resolve against that item's binding context.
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
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Sometime food",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);
                container.Children.Add(titleLabel);

                // The 0.75 height request makes this a hairline rule, while FillAndExpand
                // stretches it across the full width of the container.
                var divider = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75,
                    Color = Color.White
                };
                container.Children.Add(divider);

                // With Spacing 0 and 3 of padding, the StartAndExpand day label and the
                // EndAndExpand value label split the spare width, pushing the day left and the
                // value right.
                var row = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = ItemBackgroundColor,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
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
                row.Children.Add(dayLabel);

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
                // The format prefixes the bound value, so a Value of 3 displays as " :  3" beside
                // the day.
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
                row.Children.Add(valueLabel);

                container.Children.Add(row);

                return container;
            });
        }
    }
}
