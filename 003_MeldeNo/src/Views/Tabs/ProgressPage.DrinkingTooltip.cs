/*
 * Builds a data template for one item in the progress page's alcohol tooltip. The item has a fixed
 * bold "Alcohol" heading, a thin white rule, and a dark row with a bound day name on the left and
 * a bound value on the right. Each time the template's factory runs it creates a new set of views.
 * The two shared color fields give the row and the outer container the same background, so the
 * item reads as one block.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MeldeNo.Views.Base;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        private static readonly Color ItemBackgroundColor = Color.FromHex("#404041");
        private static readonly Color DayTextColor = Color.FromHex("#CCCCCC");

        /// <summary>
        /// Returns a template rather than a view, so each bound item gets its own controls; the
        /// item's binding context supplies the DayOfTheWeek and Value properties.
        /// </summary>
        private static DataTemplate CreateAlcoholItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Alcohol",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);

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
                // With a Value of 3 the label reads " :  3", so the colon follows the day name
                // shown by the left-hand label.
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));

                // StartAndExpand on the day label and EndAndExpand on the value label push them to
                // opposite ends of this horizontal row, and zero spacing keeps no gap between
                // them.
                var valueRow = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = ItemBackgroundColor,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                valueRow.Children.Add(dayLabel);
                valueRow.Children.Add(valueLabel);

                var container = new StackLayout
                {
                    BackgroundColor = ItemBackgroundColor
                };
                // The order of these adds sets the vertical order: heading, then rule, then the
                // day and value row.
                container.Children.Add(titleLabel);
                container.Children.Add(separator);
                container.Children.Add(valueRow);

                return container;
            });
        }
    }
}
