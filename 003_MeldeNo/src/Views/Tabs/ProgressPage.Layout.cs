/*
 * Builds the progress tab from code: bound date pickers, and a chart carousel that swaps with a
 * no-data message on IsProgressVisible.
 */
using System;
using System.Linq;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs {
    public partial class ProgressPage : Base.AppBasePage {
        private void InitializeComponent() {
            var chartMaxValue = new Converters.ChartMaxValue();
            var chartAverage = new Converters.ChartAverage();
            var allItemsTemplate = new ControlTemplate.ProgressPageAllItemsTemplate();
            var behaviourToImage = new Converters.GoalBehaviourToImageConverter();
            var behaviourToStyle = new Converters.BehaviourToColorConverter();
            var inverseBoolean = new Converters.InverseBooleanConverter();

            var inactiveIndicator = new Style(typeof(Frame));
            inactiveIndicator.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            inactiveIndicator.Setters.Add(new Setter { Property = Frame.OutlineColorProperty, Value = Color.Gray });

            Resources = new ResourceDictionary();
            Resources.Add("chartMaxValue", chartMaxValue);
            Resources.Add("chartAverage", chartAverage);
            Resources.Add("AllItemsTemplate", allItemsTemplate);
            Resources.Add("behaviourToImage", behaviourToImage);
            Resources.Add("behaviourToStyle", behaviourToStyle);
            Resources.Add("InverseBoolean", inverseBoolean);
            Resources.Add("InactiveIndicator", inactiveIndicator);
            Resources.Add("toolTipSmoking", CreateCigarettesTemplate());
            Resources.Add("toolTipDrinking", CreateAlcoholItemTemplate());
            Resources.Add("toolTipSleeping", CreateSleepItemTemplate());
            Resources.Add("toolTipScreenTime", new DataTemplate(LoadScreenTimeTooltip));
            Resources.Add("toolTipVeg", CreateVegDayTemplate());
            Resources.Add("toolTipFruit", CreateFruitTooltipTemplate());
            Resources.Add("toolTipDiet", CreateDietDayTemplate());
            Resources.Add("toolTipSugar", CreateSugaryDrinksTooltipTemplate());
            Resources.Add("toolTipSometime", CreateSometimeFoodTemplate());
            Resources.Add("toolTipSteps", CreateStepsTooltipTemplate());
            Resources.Add("toolTipActivityMinutes", new DataTemplate(LoadActivityMinutesTooltip));

            ViewModelLocator.SetAutowireViewModel(this, true);
            HideButtonsAndLogo = true;

            var scrollView = new ScrollView {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var mainLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = AppColor("DefaultBackgroundColor"),
                Spacing = 0
            };

            var absoluteLayout = new AbsoluteLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = AppColor("DefaultBackgroundColor")
            };

            var dateGrid = new Grid {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = AppColor("SecondaryTitlebarColor")
            };
            AbsoluteLayout.SetLayoutBounds(dateGrid, new Rectangle(0, 0, 1, 0.07));
            AbsoluteLayout.SetLayoutFlags(dateGrid, AbsoluteLayoutFlags.All);
            dateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var dateFromBox = new BoxView {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 10),
                BackgroundColor = AppColor("BlankSpaceColor"),
                CornerRadius = 6
            };
            Grid.SetRow(dateFromBox, 0);
            Grid.SetColumn(dateFromBox, 1);
            dateGrid.Children.Add(dateFromBox);

            var dateToBox = new BoxView {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 10),
                BackgroundColor = AppColor("BlankSpaceColor"),
                CornerRadius = 6
            };
            Grid.SetRow(dateToBox, 0);
            Grid.SetColumn(dateToBox, 3);
            dateGrid.Children.Add(dateToBox);

            var dateFromPicker = new CustomRenderers.BorderlessDatePicker {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0),
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(dateFromPicker, 0);
            Grid.SetColumn(dateFromPicker, 1);
            dateFromPicker.SetBinding(DatePicker.DateProperty, "DateFrom");
            dateFromPicker.FontSize = 14;
            dateFromPicker.Format = "dd/MM/yy";
            dateFromPicker.MaximumDate = new DateTime(2100, 12, 31);
            dateFromPicker.MinimumDate = new DateTime(2018, 1, 1);
            dateGrid.Children.Add(dateFromPicker);

            var separatorLabel = new Label {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 10,
                Text = "-",
                TextColor = Color.White
            };
            Grid.SetRow(separatorLabel, 0);
            Grid.SetColumn(separatorLabel, 2);
            dateGrid.Children.Add(separatorLabel);

            var dateToPicker = new CustomRenderers.BorderlessDatePicker {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0)
            };
            Grid.SetRow(dateToPicker, 0);
            Grid.SetColumn(dateToPicker, 3);
            dateToPicker.SetBinding(DatePicker.DateProperty, "DateTo");
            dateToPicker.FontSize = 14;
            dateToPicker.Format = "dd/MM/yy";
            dateToPicker.MaximumDate = new DateTime(2100, 12, 31);
            dateToPicker.MinimumDate = new DateTime(2018, 1, 1);
            dateGrid.Children.Add(dateToPicker);

            absoluteLayout.Children.Add(dateGrid);

            var noDataLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(noDataLayout, new Rectangle(0, 0.5, 1, 0.8));
            AbsoluteLayout.SetLayoutFlags(noDataLayout, AbsoluteLayoutFlags.All);
            noDataLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsProgressVisible", converter: inverseBoolean));
            noDataLayout.Children.Add(new Label {
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(10, 25, 10, 10),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "Not enough data in the selected date range. Please add new diaries or change the date range to see past charts!"
            });
            absoluteLayout.Children.Add(noDataLayout);

            var chartCarousel = new PanCardView.CarouselView {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = AppColor("DefaultBackgroundColor")
            };
            AbsoluteLayout.SetLayoutBounds(chartCarousel, new Rectangle(0, 0.5, 1, 0.8));
            AbsoluteLayout.SetLayoutFlags(chartCarousel, AbsoluteLayoutFlags.All);
            chartCarousel.SetBinding(VisualElement.IsVisibleProperty, "IsProgressVisible");
            chartCarousel.SetBinding(PanCardView.CardsView.ItemsSourceProperty, "ChartData");
            chartCarousel.SetValue(PanCardView.CardsView.ItemTemplateProperty, new DataTemplate(LoadChartItemTemplate));

            var selectedIndicator = new Style(typeof(PanCardView.Controls.IndicatorsControl));
            selectedIndicator.Setters.Add(new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = new Binding("Behaviour", converter: behaviourToStyle)
            });
            selectedIndicator.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });

            var indicators = new PanCardView.Controls.IndicatorsControl {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 25,
                Margin = new Thickness(0, 0, 0, 0),
                UnselectedIndicatorStyle = inactiveIndicator
            };
            indicators.SetValue(PanCardView.Controls.IndicatorsControl.SelectedIndicatorStyleProperty, selectedIndicator);
            chartCarousel.Children.Add(indicators);

            absoluteLayout.Children.Add(chartCarousel);

            mainLayout.Children.Add(absoluteLayout);
            scrollView.Content = mainLayout;
            ChildContent = scrollView;
        }
    }
}
