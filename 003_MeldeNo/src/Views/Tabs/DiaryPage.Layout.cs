/*
 * Builds the diary tab's view tree in code. A scroll view wraps an absolute layout that stacks a
 * profile banner, a two-by-three grid of habit cards, a date carousel with previous and next
 * buttons, and two floating buttons. Values and actions come from bindings against the autowired
 * view model. Small static helpers build the repeated card pieces and read colors and styles from
 * the application resources, which must already be loaded when InitializeComponent runs.
 */
using System.Linq;
using MeldeNo.Components;
using MeldeNo.Converters;
using MeldeNo.ViewModels;
using MeldeNo.Views.Base;
using PanCardView;
using Prism.Mvvm;
using Prism.Navigation;
using Syncfusion.XForms.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaryPage : AppBasePage
    {
        /// <summary>
        /// Held in a field rather than a local; it stays invisible and is two-way bound to
        /// SelectedDate, the same property the carousel selects.
        /// </summary>
        private DatePicker hiddenDatePicker;
        /// <summary>
        /// Visible only while the view model's HasBooster is true.
        /// </summary>
        private ImageButton DORRARIOPlusButton;

        private void InitializeComponent()
        {
            var dateFormat = new DateTimeFormatConverter();
            var dateDiary = new DateTimeDiaryConverter();
            var decimalFormat = new FixedDecimalPointConverter();
            Resources = new ResourceDictionary
            {
                { "dateFormat", dateFormat },
                { "dateDiary", dateDiary },
                { "decimalFormat", decimalFormat }
            };

            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            HideButtonsAndLogo = true;
            ShowBackButton = false;

            var scrollView = new ScrollView
            {
                BackgroundColor = GetAppResource<Color>("BlankSpaceColor")
            };

            var contentLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Banner with the user's avatar
            var banner = new DiaryBannerView();
            AbsoluteLayout.SetLayoutBounds(banner, new Rectangle(0, 0, 1, 0.2));
            AbsoluteLayout.SetLayoutFlags(banner, AbsoluteLayoutFlags.All);
            banner.SetBinding(DiaryBannerView.ImageSourceProperty, "Profile.AvatarImage");
            banner.SetBinding(DiaryBannerView.ShowAvatarCommandProperty, "ShowAvatarCommand");
            contentLayout.Children.Add(banner);

            // Diary cards
            var cardsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 8, 0, 0),
                Padding = new Thickness(9),
                BackgroundColor = GetAppResource<Color>("BlankSpaceColor")
            };
            Grid.SetRow(cardsStack, 1);
            AbsoluteLayout.SetLayoutBounds(cardsStack, new Rectangle(0, 0.5, 1, 0.6));
            AbsoluteLayout.SetLayoutFlags(cardsStack, AbsoluteLayoutFlags.All);

            var cardsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 8,
                RowSpacing = 8,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            cardsGrid.Children.Add(CreateCardBackground(0, 0));
            cardsGrid.Children.Add(CreateCardBackground(0, 1));
            cardsGrid.Children.Add(CreateCardBackground(0, 2));
            cardsGrid.Children.Add(CreateCardBackground(1, 0));
            cardsGrid.Children.Add(CreateCardBackground(1, 1));
            cardsGrid.Children.Add(CreateCardBackground(1, 2));

            // Physical activity card
            var activityGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(80) },
                    new RowDefinition { Height = new GridLength(65) }
                }
            };
            Grid.SetRow(activityGrid, 0);
            Grid.SetColumn(activityGrid, 0);
            activityGrid.Children.Add(CreateCardIcon("ic_physical_activity.png", 70));
            activityGrid.Children.Add(CreateStarImage("ExerciseMinutesItem.StarImage", "ExerciseMinutesItem"));

            var activityCounters = new Grid
            {
                ColumnSpacing = 2,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(activityCounters, 1);

            var minutesGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(25) },
                    new RowDefinition { Height = new GridLength(22) }
                }
            };
            Grid.SetColumn(minutesGrid, 0);
            var minutesValue = CreateCounterLabel("LabelCounter", 0, new Thickness(0, 6, 0, 0));
            minutesValue.SetBinding(Label.TextProperty, new Binding("ExerciseMinutesItem.LabelValue", BindingMode.TwoWay));
            minutesGrid.Children.Add(minutesValue);
            var minutesDescription = CreateCounterLabel("LabelCounterDescription", 1, new Thickness(0, 10, 0, 0));
            minutesDescription.Text = "MINUTES";
            minutesGrid.Children.Add(minutesDescription);
            activityCounters.Children.Add(minutesGrid);

            var activitySeparator = new BoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Fill,
                WidthRequest = 1,
                Margin = new Thickness(0, 0, 0, 18),
                BackgroundColor = Color.Gray
            };
            Grid.SetColumn(activitySeparator, 1);
            activityCounters.Children.Add(activitySeparator);

            var stepsGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(25) },
                    new RowDefinition { Height = new GridLength(20) }
                }
            };
            Grid.SetColumn(stepsGrid, 2);
            var stepsValue = CreateCounterLabel("LabelCounter", 0, new Thickness(0, 6, 0, 0));
            stepsValue.SetBinding(Label.TextProperty, new Binding("StepsItem.LabelValue", BindingMode.TwoWay));
            stepsGrid.Children.Add(stepsValue);
            var stepsDescription = CreateCounterLabel("LabelCounterDescription", 1, new Thickness(0, 4, 0, 0));
            stepsDescription.Text = "STEPS";
            stepsGrid.Children.Add(stepsDescription);
            activityCounters.Children.Add(stepsGrid);

            activityGrid.Children.Add(activityCounters);
            cardsGrid.Children.Add(activityGrid);

            // Diet card
            var dietGrid = CreateCounterCard(0, 1);
            dietGrid.BackgroundColor = Color.Transparent;
            dietGrid.Children.Add(CreateCardFill());
            dietGrid.Children.Add(CreateCardIcon("ic_diet", 64));
            dietGrid.Children.Add(CreateStarImage("DietStarImage", "FruitItem"));

            var dietStars = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(3),
                ColumnSpacing = 4,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(dietStars, 1);
            AddTap(dietStars, "ShowDietInfoPopupPage");
            dietStars.Children.Add(CreateDietStar(0, "FirstStar"));
            dietStars.Children.Add(CreateDietStar(1, "SecondStar"));
            dietStars.Children.Add(CreateDietStar(2, "ThirdStar"));
            dietStars.Children.Add(CreateDietStar(3, "FourthStar"));
            dietGrid.Children.Add(dietStars);

            var dietDescription = CreateCounterLabel("LabelCounterDescription", 2, new Thickness(0, 6, 0, 0));
            dietDescription.Text = "DIET";
            dietGrid.Children.Add(dietDescription);
            cardsGrid.Children.Add(dietGrid);

            // Sleep card
            var sleepGrid = CreateCounterCard(0, 2);
            sleepGrid.BackgroundColor = Color.Transparent;
            sleepGrid.Children.Add(CreateCardFill());
            sleepGrid.Children.Add(CreateCardIcon("ic_sleep", 70));
            sleepGrid.Children.Add(CreateStarImage("SleepItem.StarImage", "SleepItem"));
            var sleepValue = CreateCounterLabel("LabelCounter", 1, new Thickness(0, 6, 0, 0));
            sleepValue.SetBinding(Label.TextProperty, new Binding("SleepItem.LabelValue", converter: decimalFormat));
            sleepGrid.Children.Add(sleepValue);
            var sleepDescription = CreateCounterLabel("LabelCounterDescription", 2, new Thickness(0, 6, 0, 0));
            sleepDescription.Text = "HOURS";
            sleepGrid.Children.Add(sleepDescription);
            cardsGrid.Children.Add(sleepGrid);

            // Screen time card
            var screenTimeGrid = CreateCounterCard(1, 0);
            screenTimeGrid.Children.Add(CreateCardIcon("ic_screen_time.png", 70));
            screenTimeGrid.Children.Add(CreateStarImage("ScreenTimeItem.StarImage", "ScreenTimeItem"));
            var screenTimeValue = CreateCounterLabel("LabelCounter", 1, new Thickness(0, 6, 0, 0));
            screenTimeValue.SetBinding(Label.TextProperty, new Binding("ScreenTimeItem.LabelValue", BindingMode.TwoWay, stringFormat: "{0:0}"));
            screenTimeGrid.Children.Add(screenTimeValue);
            var screenTimeDescription = CreateCounterLabel("LabelCounterDescription", 2, new Thickness(0, 6, 0, 0));
            screenTimeDescription.Text = "MINUTES";
            screenTimeGrid.Children.Add(screenTimeDescription);
            cardsGrid.Children.Add(screenTimeGrid);

            // Drinks card
            var drinksGrid = CreateCounterCard(1, 1);
            drinksGrid.Children.Add(CreateCardIcon("ic_alcohol", 70));
            drinksGrid.Children.Add(CreateStarImage("DrinksItem.StarImage", "DrinksItem"));
            var drinksValue = CreateCounterLabel("LabelCounter", 1, new Thickness(0, 6, 0, 0));
            drinksValue.SetBinding(Label.TextProperty, new Binding("DrinksText", BindingMode.TwoWay));
            drinksGrid.Children.Add(drinksValue);
            var drinksDescription = CreateCounterLabel("LabelCounterDescription", 2, new Thickness(0, 6, 0, 0));
            drinksDescription.Text = "DRINKS";
            drinksGrid.Children.Add(drinksDescription);
            cardsGrid.Children.Add(drinksGrid);

            // Smoking card
            var smokingGrid = CreateCounterCard(1, 2);
            smokingGrid.Children.Add(CreateCardIcon("ic_cigarette", 70));
            smokingGrid.Children.Add(CreateStarImage("SmokingItem.StarImage", "SmokingItem"));
            var smokingValue = CreateCounterLabel("LabelCounter", 1, new Thickness(0, 6, 0, 0));
            smokingValue.SetBinding(Label.TextProperty, new Binding("SmokeText", BindingMode.TwoWay));
            smokingGrid.Children.Add(smokingValue);
            var smokingDescription = CreateCounterLabel("LabelCounterDescription", 2, new Thickness(0, 6, 0, 0));
            smokingDescription.Text = "CIGARETTES";
            smokingGrid.Children.Add(smokingDescription);
            cardsGrid.Children.Add(smokingGrid);

            cardsStack.Children.Add(cardsGrid);
            contentLayout.Children.Add(cardsStack);

            // Date selection
            var dateBackground = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(10, 0),
                BackgroundColor = GetAppResource<Color>("DefaultBackgroundColor"),
                CornerRadius = new CornerRadius(3)
            };
            Grid.SetRow(dateBackground, 2);
            AbsoluteLayout.SetLayoutBounds(dateBackground, new Rectangle(0, 0.91, 1, 0.11));
            AbsoluteLayout.SetLayoutFlags(dateBackground, AbsoluteLayoutFlags.All);
            contentLayout.Children.Add(dateBackground);

            var dateCarousel = new PanCardView.CarouselView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 125,
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(dateCarousel, 2);
            AbsoluteLayout.SetLayoutBounds(dateCarousel, new Rectangle(0, 0.905, 1, 0.15));
            AbsoluteLayout.SetLayoutFlags(dateCarousel, AbsoluteLayoutFlags.All);
            dateCarousel.SetValue(CardsView.IsPanSwipeEnabledProperty, false);
            dateCarousel.SetBinding(CardsView.ItemsSourceProperty, new Binding("DiaryDate", BindingMode.TwoWay));
            dateCarousel.SetBinding(CardsView.SelectedItemProperty, "SelectedDate");
            dateCarousel.SetValue(CardsView.ItemTemplateProperty, CreateDateTemplate());
            contentLayout.Children.Add(dateCarousel);

            hiddenDatePicker = new DatePicker
            {
                StyleId = "hiddenDatePicker",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(20, 0),
                BackgroundColor = Color.Transparent,
                FontSize = 14,
                Format = "dd/MM/yy",
                IsVisible = false
            };
            Grid.SetRow(hiddenDatePicker, 0);
            Grid.SetColumn(hiddenDatePicker, 1);
            hiddenDatePicker.SetBinding(DatePicker.DateProperty, new Binding("SelectedDate", BindingMode.TwoWay));
            contentLayout.Children.Add(hiddenDatePicker);

            var nextDateButton = new ImageButton
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 30,
                WidthRequest = 30,
                Margin = new Thickness(0, 0, 20, 0),
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(nextDateButton, 2);
            AbsoluteLayout.SetLayoutBounds(nextDateButton, new Rectangle(0, 0.9, 1, 0.15));
            AbsoluteLayout.SetLayoutFlags(nextDateButton, AbsoluteLayoutFlags.All);
            nextDateButton.SetBinding(ImageButton.CommandProperty, "NextDateCommand");
            nextDateButton.SetBinding(ImageButton.SourceProperty, "RightImageSource");
            contentLayout.Children.Add(nextDateButton);

            var previousDateButton = new ImageButton
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 30,
                WidthRequest = 30,
                Margin = new Thickness(20, 0, 0, 0),
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(previousDateButton, 2);
            AbsoluteLayout.SetLayoutBounds(previousDateButton, new Rectangle(0, 0.9, 1, 0.15));
            AbsoluteLayout.SetLayoutFlags(previousDateButton, AbsoluteLayoutFlags.All);
            previousDateButton.SetBinding(ImageButton.CommandProperty, "PreviousDateCommand");
            previousDateButton.SetBinding(ImageButton.SourceProperty, "LeftImageSource");
            contentLayout.Children.Add(previousDateButton);

            var editDiaryButton = new ImageButton
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 80,
                Margin = new Thickness(0, 0, 5, 0),
                BackgroundColor = Color.Transparent,
                Source = "ic_edit_diary.png"
            };
            AbsoluteLayout.SetLayoutBounds(editDiaryButton, new Rectangle(1, 0.17, 50, 50));
            AbsoluteLayout.SetLayoutFlags(editDiaryButton, AbsoluteLayoutFlags.PositionProportional);
            editDiaryButton.SetBinding(ImageButton.CommandProperty, "ShowEditDiaryPage");
            contentLayout.Children.Add(editDiaryButton);

            var boosterColor = Color.FromHex("#42C1D4");
            DORRARIOPlusButton = new ImageButton
            {
                StyleId = "DORRARIOPlusButton",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                CornerRadius = 24,
                BorderWidth = 10,
                BorderColor = boosterColor,
                Margin = new Thickness(0, 0, 5, 0),
                BackgroundColor = boosterColor,
                Source = "dorrario_plus_icon.png"
            };
            DORRARIOPlusButton.SetBinding(VisualElement.IsVisibleProperty, "HasBooster");
            AbsoluteLayout.SetLayoutBounds(DORRARIOPlusButton, new Rectangle(0.8, 0.17, 50, 50));
            AbsoluteLayout.SetLayoutFlags(DORRARIOPlusButton, AbsoluteLayoutFlags.PositionProportional);
            DORRARIOPlusButton.SetBinding(ImageButton.CommandProperty, "ShowEvlafenContent");
            contentLayout.Children.Add(DORRARIOPlusButton);

            scrollView.Content = contentLayout;
            ChildContent = scrollView;
        }

        /// <summary>
        /// A missing key leaves value null, so the cast throws for a value type such as Color and
        /// yields null for a reference type such as Style.
        /// </summary>
        private static T GetAppResource<T>(string key)
        {
            // TryGetValue also looks inside merged dictionaries of merged dictionaries (App.xaml's styles).
            Application.Current.Resources.TryGetValue(key, out var value);
            return (T)value;
        }

        private static BoxView CreateCardBackground(int row, int column)
        {
            var background = new BoxView
            {
                BackgroundColor = GetAppResource<Color>("DefaultBackgroundColor"),
                CornerRadius = new CornerRadius(3)
            };
            Grid.SetRow(background, row);
            Grid.SetColumn(background, column);
            return background;
        }

        private static BoxView CreateCardFill()
        {
            var fill = new BoxView
            {
                BackgroundColor = GetAppResource<Color>("DefaultBackgroundColor"),
                CornerRadius = new CornerRadius(3)
            };
            Grid.SetRow(fill, 0);
            // Spanning all three rows of a counter card lets this fill sit behind the icon, value
            // and description, because it is added before them.
            Grid.SetRowSpan(fill, 3);
            return fill;
        }

        /// <summary>
        /// The fixed rows hold the icon and star (80), the value or diet stars (25) and the
        /// description (20).
        /// </summary>
        private static Grid CreateCounterCard(int row, int column)
        {
            var card = new Grid
            {
                RowSpacing = 4,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(80) },
                    new RowDefinition { Height = new GridLength(25) },
                    new RowDefinition { Height = new GridLength(20) }
                }
            };
            Grid.SetRow(card, row);
            Grid.SetColumn(card, column);
            return card;
        }

        private static void AddTap(View view, string commandPath, string parameterPath = null)
        {
            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            // With no parameter path, CommandParameter is left unbound.
            if (parameterPath != null)
            {
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, parameterPath);
            }
            view.GestureRecognizers.Add(tap);
        }

        private static Image CreateCardIcon(string source, double height)
        {
            var icon = new Image
            {
                VerticalOptions = LayoutOptions.End,
                HeightRequest = height,
                Source = source
            };
            // Every card icon opens the same edit page as the floating edit button.
            AddTap(icon, "ShowEditDiaryPage");
            return icon;
        }

        private static Image CreateStarImage(string sourcePath, string itemPath)
        {
            var star = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 18,
                Margin = new Thickness(3)
            };
            Grid.SetRow(star, 0);
            star.SetBinding(Image.SourceProperty, sourcePath);
            // Binding the card's item as the parameter lets one ShowInfoCommand serve all six
            // cards.
            AddTap(star, "ShowInfoCommand", itemPath);
            return star;
        }

        private static Image CreateDietStar(int column, string sourcePath)
        {
            var star = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 15
            };
            // The column runs from 0 to 3 across the four-column diet star grid.
            Grid.SetColumn(star, column);
            star.SetBinding(Image.SourceProperty, sourcePath);
            return star;
        }

        private static Label CreateCounterLabel(string styleKey, int row, Thickness margin)
        {
            // The style key is resolved at build time, so a missing key leaves the label with a
            // null style.
            var label = new Label
            {
                Margin = margin,
                Style = GetAppResource<Style>(styleKey)
            };
            Grid.SetRow(label, row);
            return label;
        }
    }
}
