/*
 * Builds the data template for the step-count tooltip on the progress page: a bold "Steps" header,
 * a thin white rule, and a row that shows a day name and a step value taken from the item the
 * tooltip is bound to. All text uses the same Helvetica 12pt bold style.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        /// <summary>
        /// Each time the template is instantiated, the factory lambda builds a new set of views, so
        /// tooltips never share view instances.
        /// </summary>
        private static DataTemplate CreateStepsTooltipTemplate()
        {
            return new DataTemplate(() =>
            {
                var headerLabel = new Label
                {
                    Margin = new Thickness(0d),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12d,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Steps",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(headerLabel, 0);

                var separator = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75,
                    Color = Color.White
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
                // Binds to the DayOfTheWeek property of the tooltip's binding context. The path is
                // a plain string, so renaming that property breaks the binding without a compile
                // error.
                dayLabel.SetBinding(Label.TextProperty, "DayOfTheWeek");

                var valueLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0d),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12d,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The format only adds a prefix and a "K" suffix and does not scale the number, so
                // a Value of 12.5 is shown as " :  12.5K".
                valueLabel.SetBinding(Label.TextProperty, "Value", stringFormat: " :  {0}K");

                // In this horizontal row, StartAndExpand and EndAndExpand on the two labels push
                // the day to the left edge and the value to the right edge.
                var detailsLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0d),
                    Padding = new Thickness(3d),
                    BackgroundColor = ItemBackgroundColor,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };
                detailsLayout.Children.Add(dayLabel);
                detailsLayout.Children.Add(valueLabel);

                // Children are stacked vertically in the order they are added: header, separator,
                // then the details row.
                var tooltipLayout = new StackLayout
                {
                    BackgroundColor = ItemBackgroundColor
                };
                tooltipLayout.Children.Add(headerLabel);
                tooltipLayout.Children.Add(separator);
                tooltipLayout.Children.Add(detailsLayout);

                return tooltipLayout;
            });
        }
    }
}
