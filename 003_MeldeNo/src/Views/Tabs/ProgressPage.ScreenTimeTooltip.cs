/*
 * Builds a screen-time tooltip view in code: a vertical stack with a bold white "ScreenTime"
 * title, a thin white rule, and a row pairing the day with its value. The row labels' bindings
 * name no source, so their text comes from whatever BindingContext the returned container
 * receives.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;

namespace MeldeNo.Views.Tabs
{
    public partial class ProgressPage : AppBasePage
    {
        #region DataTemplates
        internal object LoadScreenTimeTooltip()
        {
            // Children of this vertical stack appear in the order they are added, so title,
            // separator, then value row.
            var container = new StackLayout
            {
                BackgroundColor = ItemBackgroundColor
            };

            var titleLabel = new Label
            {
                Margin = new Thickness(0d),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Helvetica",
                FontSize = 12d,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "ScreenTime",
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(titleLabel, 0);
            container.Children.Add(titleLabel);

            // The 0.75 height request makes this white BoxView a hairline divider under the title.
            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 0.75,
                Color = Color.White
            };
            container.Children.Add(separator);

            // With zero spacing, the 3-unit padding is the only gap around the day and value
            // labels.
            var valueRow = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0d),
                Padding = new Thickness(3d),
                BackgroundColor = ItemBackgroundColor,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d
            };

            // StartAndExpand here and EndAndExpand on the value label push the day left and the
            // value right.
            var dayLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Helvetica",
                FontSize = 12d,
                TextColor = DayTextColor,
                VerticalTextAlignment = TextAlignment.Center
            };
            dayLabel.SetBinding(Label.TextProperty, new Binding("DayOfTheWeek"));
            valueRow.Children.Add(dayLabel);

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
            // The format puts a prefix before the number, so a Value of 45 displays as " :  45".
            valueLabel.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}"));
            valueRow.Children.Add(valueLabel);

            container.Children.Add(valueRow);

            // Both row labels stay empty until a BindingContext with DayOfTheWeek and Value
            // reaches this container.
            return container;
        }
        #endregion
    }
}
