// Stand-in for Syncfusion.SfBusyIndicator.XForms: a plain view that holds what it is given and,
// while IsBusy, shows a running activity indicator with its Title under it.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    /// <summary>
    /// Shows an ActivityIndicator and the Title while IsBusy; AnimationType and the ViewBox sizes
    /// are only stored, unlike Syncfusion's control, which draws that animation at that size.
    /// </summary>
    public enum AnimationTypes
    {
        Ball
    }

    public class SfBusyIndicator : ContentView
    {
        private readonly ActivityIndicator indicator = new ActivityIndicator { IsVisible = false };
        private readonly Label title = new Label { HorizontalTextAlignment = TextAlignment.Center, IsVisible = false };

        public SfBusyIndicator()
        {
            Content = new StackLayout { Children = { indicator, title } };
        }

        public AnimationTypes AnimationType { get; set; }
        public double ViewBoxHeight { get; set; }
        public double ViewBoxWidth { get; set; }
        public string Title { get => title.Text; set => title.Text = value; }
        public double TextSize { get => title.FontSize; set => title.FontSize = value; }
        public Color TextColor { get => title.TextColor; set => title.TextColor = value; }
        public string FontFamily { get => title.FontFamily; set => title.FontFamily = value; }

        public bool IsBusy
        {
            get => indicator.IsRunning;
            set => indicator.IsRunning = indicator.IsVisible = title.IsVisible = value;
        }
    }
}
