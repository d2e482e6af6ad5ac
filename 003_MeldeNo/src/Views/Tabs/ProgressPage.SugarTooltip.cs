/*
 * Builds the data template for the sugary-drinks chart tooltip on the progress page. Each time the
 * template is instantiated it stacks a fixed white title, a thin white divider and a row pairing
 * the day name with the value, both bound to the tooltip's data item.
 */
namespace MeldeNo.Views.Tabs
{
    using MeldeNo.Views.Base;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class ProgressPage : AppBasePage
    {
        private DataTemplate CreateSugaryDrinksTooltipTemplate()
        {
            // The lambda runs once per created tooltip, so ItemBackgroundColor and DayTextColor
            // are read then, not when this method is called.
            return new DataTemplate(() =>
            {
                // The container and the value row share this color so the tooltip reads as one
                // block.
                var tooltipBackground = ItemBackgroundColor;

                var container = new StackLayout
                {
                    BackgroundColor = tooltipBackground
                };

                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Sugary drinks",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(titleLabel, 0);
                container.Children.Add(titleLabel);

                // With a 0.75 height request and horizontal fill, this draws a hairline across the
                // tooltip's full width.
                var separator = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75,
                    Color = Color.White
                };
                container.Children.Add(separator);

                var valueRow = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(3),
                    BackgroundColor = tooltipBackground,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                // StartAndExpand here and EndAndExpand on the value label, with zero spacing, push
                // the day to the left edge and the value to the right.
                var dayLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    TextColor = DayTextColor,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // Bindings resolve against the BindingContext of the created view, so the item
                // must expose DayOfTheWeek and Value.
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
                // The format prefixes the value, so a Value of 3 shows as " :  3".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
                valueRow.Children.Add(valueLabel);

                // Children keep their add order, so the value row sits below the title and
                // divider.
                container.Children.Add(valueRow);

                return container;
            });
        }
    }
}
