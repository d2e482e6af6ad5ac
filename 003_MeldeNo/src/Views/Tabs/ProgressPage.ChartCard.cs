using MeldeNo.Models;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace MeldeNo.Views.Tabs {
    public partial class ProgressPage : Base.AppBasePage {
        /// <summary>
        /// Builds one card of the chart carousel; its binding context is one ProgressData. It shows
        /// the behaviour's icon and title, the avatar with the average and the guideline-met count
        /// (ShowSpeech), and a line chart with one series per behaviour type. A type the card does
        /// not hold leaves its series empty.
        /// </summary>
        private object LoadChartItemTemplate() {
            var card = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10),
                Spacing = 5
            };

            var header = new StackLayout {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal
            };
            var behaviourImage = new Image { HeightRequest = 40, Aspect = Aspect.AspectFit };
            behaviourImage.SetBinding(Image.SourceProperty, new Binding("Behaviour", converter: (IValueConverter)Resources["behaviourToImage"]));
            header.Children.Add(behaviourImage);
            var title = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };
            title.SetBinding(Label.TextProperty, "BehaviourTitle");
            header.Children.Add(title);
            card.Children.Add(header);

            var speech = new StackLayout {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal
            };
            speech.SetBinding(VisualElement.IsVisibleProperty, "ShowSpeech");
            var avatar = new Image { HeightRequest = 50, Aspect = Aspect.AspectFit };
            avatar.SetBinding(Image.SourceProperty, "AvatarImage");
            speech.Children.Add(avatar);
            var speechText = new StackLayout { VerticalOptions = LayoutOptions.Center, Spacing = 0 };
            var average = new Label { FontSize = 14 };
            // AverageChart holds fields, which a binding path cannot reach, so chartAverage reads it.
            average.SetBinding(Label.TextProperty, new Binding("AverageChart", converter: (IValueConverter)Resources["chartAverage"], stringFormat: "Average: {0}"));
            speechText.Children.Add(average);
            var guidelines = new Label { FontSize = 14 };
            guidelines.SetBinding(Label.TextProperty, new Binding("GuidelinesMetCount", stringFormat: "Guidelines met: {0}"));
            speechText.Children.Add(guidelines);
            speech.Children.Add(speechText);
            card.Children.Add(speech);

            var valueAxis = new NumericalAxis();
            // Steps are plotted in thousands on their own axis, whose labels get the "K".
            var stepsAxis = new NumericalAxis();
            stepsAxis.LabelCreated += Axis_LabelCreated;
            var chart = new SfChart {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 300,
                PrimaryAxis = new CategoryAxis(),
                SecondaryAxis = valueAxis,
                Legend = new ChartLegend { DockPosition = LegendPlacement.Bottom, ToggleSeriesVisibility = true }
            };
            AddChartSeries(chart, "ActivityMinutes", "Activity minutes", "toolTipActivityMinutes");
            AddChartSeries(chart, "Steps", "Steps", "toolTipSteps").YAxis = stepsAxis;
            AddChartSeries(chart, "Diet", "Diet", "toolTipDiet");
            AddChartSeries(chart, "Fruit", "Fruit", "toolTipFruit");
            AddChartSeries(chart, "Vegetables", "Veg", "toolTipVeg");
            AddChartSeries(chart, "SugaryDrinks", "Sugary drinks", "toolTipSugar");
            AddChartSeries(chart, "SometimeFoods", "Sometime food", "toolTipSometime");
            AddChartSeries(chart, "SleepHours", "Sleep", "toolTipSleeping");
            AddChartSeries(chart, "ScreenMinutes", "Screen time", "toolTipScreenTime");
            AddChartSeries(chart, "Drinks", "Alcohol", "toolTipDrinking");
            AddChartSeries(chart, "Smokings", "Cigarettes", "toolTipSmoking");
            card.Children.Add(chart);

            // The axis limits are plain chart values (decimals on ProgressData), so they are set
            // when the card gets its item.
            card.BindingContextChanged += (sender, e) => {
                if (card.BindingContext is ProgressData data) {
                    valueAxis.Minimum = (double)data.YAxisMinValue;
                    valueAxis.Maximum = (double)data.YAxisMaxValue;
                }
            };

            return card;
        }

        /// <summary>
        /// A colour from the app's resources. TryGetValue, unlike the indexer, also looks inside
        /// App.xaml's merged style dictionaries, where these colours live.
        /// </summary>
        private static Color AppColor(string key) {
            Application.Current.Resources.TryGetValue(key, out var color);
            return (Color)color;
        }

        /// <summary>
        /// Adds a line series bound to the Data of the ProgressData chart named chartName, with
        /// the page's tooltip resource toolTipKey.
        /// </summary>
        private LineSeries AddChartSeries(SfChart chart, string chartName, string label, string toolTipKey) {
            var series = new LineSeries {
                XBindingPath = "DayOfTheWeek",
                YBindingPath = "Value",
                Label = label,
                StrokeWidth = 3,
                EnableTooltip = true,
                TooltipTemplate = (DataTemplate)Resources[toolTipKey]
            };
            series.SetBinding(ChartSeries.ItemsSourceProperty, chartName + ".Data");
            chart.Series.Add(series);
            return series;
        }
    }
}
