/*
 * Builds a navigation bar in code. Every bindable property is created through Create, which hooks
 * Refresh to each change. Refresh then rebuilds the label text, the button images and which end
 * button shows from the current values, so the view keeps no state of its own. Button clicks first
 * raise the matching event and then run the bound command through Run.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.Content.Common
{
    /// <summary>
    /// Page navigation bar of a module: a left button, an "n / total" label, and a right button,
    /// or a Complete button in its place when ShowCompleteButton is set. The left and right buttons
    /// raise their Clicked event and then run PreviousCommand or NextCommand; Complete runs
    /// CompleteCommand.
    /// </summary>
    public class PaginationView : ContentView
    {
        /// <summary>
        /// All nine properties go through the Create helper, so a change to any of them redraws the
        /// whole bar.
        /// </summary>
        public static readonly BindableProperty CompleteCommandProperty = Create(nameof(CompleteCommand), typeof(ICommand), null);
        public static readonly BindableProperty NextCommandProperty = Create(nameof(NextCommand), typeof(ICommand), null);
        public static readonly BindableProperty PreviousCommandProperty = Create(nameof(PreviousCommand), typeof(ICommand), null);
        /// <summary>
        /// Count and Total default to 0, so the label reads "0 / 0" until they are set.
        /// </summary>
        public static readonly BindableProperty CountProperty = Create(nameof(Count), typeof(int), 0);
        public static readonly BindableProperty TotalProperty = Create(nameof(Total), typeof(int), 0);
        public static readonly BindableProperty ShowCompleteButtonProperty = Create(nameof(ShowCompleteButton), typeof(bool), false);
        public static readonly BindableProperty IsCompleteProperty = Create(nameof(IsComplete), typeof(bool), false);
        public static readonly BindableProperty LeftImageSourceProperty = Create(nameof(LeftImageSource), typeof(string), null);
        public static readonly BindableProperty RightImageSourceProperty = Create(nameof(RightImageSource), typeof(string), null);

        /// <summary>
        /// The right button and the Complete button share the end of the row; Refresh makes exactly
        /// one of them visible.
        /// </summary>
        private readonly Button leftButton = new Button { Text = "Previous", HorizontalOptions = LayoutOptions.Start };
        private readonly Label countLabel = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center };
        private readonly Button rightButton = new Button { Text = "Next", HorizontalOptions = LayoutOptions.End };
        private readonly Button completeButton = new Button { HorizontalOptions = LayoutOptions.End };

        /// <summary>
        /// Raised before the command runs, so handlers see the click before any page change the
        /// command makes.
        /// </summary>
        public event EventHandler LeftButtonClicked;
        public event EventHandler RightButtonClicked;

        public PaginationView()
        {
            leftButton.Clicked += (s, e) =>
            {
                LeftButtonClicked?.Invoke(this, EventArgs.Empty);
                Run(PreviousCommand);
            };
            rightButton.Clicked += (s, e) =>
            {
                RightButtonClicked?.Invoke(this, EventArgs.Empty);
                Run(NextCommand);
            };
            // Complete raises no event, only its command.
            completeButton.Clicked += (s, e) => Run(CompleteCommand);
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 5),
                Children = { leftButton, countLabel, rightButton, completeButton }
            };
            // A property left at its default never fires propertyChanged, so this call sets the
            // first label text and button visibility.
            Refresh();
        }

        public ICommand CompleteCommand { get => (ICommand)GetValue(CompleteCommandProperty); set => SetValue(CompleteCommandProperty, value); }
        public ICommand NextCommand { get => (ICommand)GetValue(NextCommandProperty); set => SetValue(NextCommandProperty, value); }
        public ICommand PreviousCommand { get => (ICommand)GetValue(PreviousCommandProperty); set => SetValue(PreviousCommandProperty, value); }
        public int Count { get => (int)GetValue(CountProperty); set => SetValue(CountProperty, value); }
        public int Total { get => (int)GetValue(TotalProperty); set => SetValue(TotalProperty, value); }
        public bool ShowCompleteButton { get => (bool)GetValue(ShowCompleteButtonProperty); set => SetValue(ShowCompleteButtonProperty, value); }
        public bool IsComplete { get => (bool)GetValue(IsCompleteProperty); set => SetValue(IsCompleteProperty, value); }
        public string LeftImageSource { get => (string)GetValue(LeftImageSourceProperty); set => SetValue(LeftImageSourceProperty, value); }
        public string RightImageSource { get => (string)GetValue(RightImageSourceProperty); set => SetValue(RightImageSourceProperty, value); }

        /// <summary>
        /// Wires every property to Refresh. The cast is valid because each property is registered
        /// with PaginationView as the declaring type.
        /// </summary>
        private static BindableProperty Create(string name, Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(PaginationView), defaultValue,
                propertyChanged: (b, o, n) => ((PaginationView)b).Refresh());

        /// <summary>
        /// Nothing happens when the command is null or CanExecute returns false. The parameter is
        /// always null.
        /// </summary>
        private static void Run(ICommand command)
        {
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        /// <summary>
        /// With Count 3 and Total 10 the label reads "3 / 10". An empty image source string clears
        /// the button image rather than loading a file with an empty name.
        /// </summary>
        private void Refresh()
        {
            countLabel.Text = $"{Count} / {Total}";
            leftButton.ImageSource = string.IsNullOrEmpty(LeftImageSource) ? null : LeftImageSource;
            rightButton.ImageSource = string.IsNullOrEmpty(RightImageSource) ? null : RightImageSource;
            rightButton.IsVisible = !ShowCompleteButton;
            completeButton.IsVisible = ShowCompleteButton;
            // IsComplete changes only the text. A "Completed" button still runs CompleteCommand
            // when clicked.
            completeButton.Text = IsComplete ? "Completed" : "Complete";
        }
    }
}
