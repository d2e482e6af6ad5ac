/*
 * Builds the data template for a fruit tooltip. Each instance is a vertical stack with a bold
 * "Fruit" title, a thin white divider and a horizontal row. That row pairs the item's day of the
 * week with its value, both read through bindings on the item the tooltip is shown for.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        private static DataTemplate CreateFruitTooltipTemplate()
        {
            // The factory lambda runs each time the template is instantiated, so every tooltip
            // gets its own fresh set of views rather than sharing them.
            return new DataTemplate(() =>
            {
                // Read once per instance and applied to both the outer stack and the value row, so
                // the two backgrounds always match.
                var backgroundColor = ItemBackgroundColor;

                var container = new StackLayout
                {
                    BackgroundColor = backgroundColor
                };

                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Fruit",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);
                container.Children.Add(titleLabel);

                // A 0.75-unit-high box that fills the stack's width acts as the separator line
                // under the title.
                var divider = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75,
                    Color = Color.White
                };
                container.Children.Add(divider);

                var valueRow = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = backgroundColor,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                // StartAndExpand here and EndAndExpand on the value label push the two labels to
                // opposite ends of the row.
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
                valueRow.Children.Add(dayLabel);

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
                // The format prefixes the bound value, so a Value of 5 is shown as " :  5".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
                valueRow.Children.Add(valueLabel);

                container.Children.Add(valueRow);

                // Both bindings resolve against this root's BindingContext, which is inherited
                // from the data item the template is applied to.
                return container;
            });
        }
    }
}
