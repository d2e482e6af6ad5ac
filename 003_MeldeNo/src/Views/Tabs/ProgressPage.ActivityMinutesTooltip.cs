/*
 * Builds the activity-minutes tooltip as a vertical stack: a bold centred title, a thin white
 * separator line, then a horizontal row pairing a day label with a value label. Both labels are
 * bound by path ('DayOfTheWeek' and 'Value'), and no BindingContext is set here, so their text
 * comes from whatever context the returned view is given or inherits.
 */
using Xamarin.Forms;

namespace MeldeNo.Views.Tabs {
    public partial class ProgressPage : global::MeldeNo.Views.Base.AppBasePage {
        private static View LoadActivityMinutesTooltip() {
            // The same colour is applied to the outer stack and the value row, so the row does not
            // show as a separate panel.
            var panelColor = ItemBackgroundColor;

            var container = new StackLayout {
                BackgroundColor = panelColor
            };

            var title = new Label {
                Margin = new Thickness(0D),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Helvetica",
                FontSize = 12D,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "Activity minutes",
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(title, 0);
            container.Children.Add(title);

            // A 0.75-unit HeightRequest with horizontal fill draws a hairline across the tooltip's
            // width.
            var separator = new BoxView {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 0.75D,
                Color = Color.White
            };
            container.Children.Add(separator);

            var valueRow = new StackLayout {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0D),
                Padding = new Thickness(3D),
                BackgroundColor = panelColor,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0D
            };

            // StartAndExpand here and EndAndExpand on the value label split the row's spare width,
            // pushing the day to the left edge and the value to the right.
            var dayLabel = new Label {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Helvetica",
                FontSize = 12D,
                TextColor = DayTextColor,
                VerticalTextAlignment = TextAlignment.Center
            };
            dayLabel.SetBinding(Label.TextProperty, new Binding("DayOfTheWeek"));
            valueRow.Children.Add(dayLabel);

            var valueLabel = new Label {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(0D),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Helvetica",
                FontSize = 12D,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The format string puts a colon before the number, so a Value of 42 shows as " :
            // 42".
            valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
            valueRow.Children.Add(valueLabel);

            container.Children.Add(valueRow);
            return container;
        }
    }
}
