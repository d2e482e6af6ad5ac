/*
 * Builds the data template for the cigarettes tooltip card on the progress page: a bold centered
 * title, a thin white separator, then one horizontal row pairing the item's day with its value.
 * The bindings resolve against the object the template is applied to, which needs DayOfTheWeek and
 * Value properties.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
	public partial class ProgressPage : AppBasePage
	{
		private static DataTemplate CreateCigarettesTemplate()
		{
			// The factory lambda runs each time the template is instantiated, so every card gets
			// its own views.
			return new DataTemplate(() =>
			{
				// The color is read per card, not once per template, and is shared by the row and
				// the outer container.
				var cardColor = ItemBackgroundColor;

				var title = new Label
				{
					Margin = new Thickness(0),
					FontAttributes = FontAttributes.Bold,
					FontFamily = "Helvetica",
					FontSize = 12,
					HorizontalTextAlignment = TextAlignment.Center,
					Text = "Cigarettes",
					TextColor = Color.White,
					VerticalTextAlignment = TextAlignment.Center
				};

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
				dayLabel.SetBinding(Label.TextProperty, "DayOfTheWeek");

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
				// A Value of 5 renders as " :  5", so the colon follows the day.
				valueLabel.SetBinding(Label.TextProperty, "Value", stringFormat: " :  {0}");

				// With zero spacing, StartAndExpand and EndAndExpand push the day left and the
				// value right.
				var row = new StackLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					Margin = new Thickness(0),
					Padding = new Thickness(3),
					BackgroundColor = cardColor,
					Orientation = StackOrientation.Horizontal,
					Spacing = 0
				};
				row.Children.Add(dayLabel);
				row.Children.Add(valueLabel);

				var container = new StackLayout
				{
					BackgroundColor = cardColor
				};
				// Children stack top to bottom in the order they are added.
				container.Children.Add(title);
				container.Children.Add(separator);
				container.Children.Add(row);

				return container;
			});
		}
	}
}
