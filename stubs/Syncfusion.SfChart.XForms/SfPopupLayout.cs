// Stand-in for Syncfusion.XForms.PopupLayout (SfPopupLayout, PopupView, PopupStyle, AnimationMode).
// Show builds the content from PopupView.ContentTemplate and shows it as a modal page over the
// current main page; setting IsOpen to false takes that page off again.
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class SfPopupLayout : ContentView
    {
        private ContentPage _page;

        public PopupView PopupView { get; } = new PopupView();

        public bool IsOpen
        {
            get => _page != null;
            set
            {
                if (!value)
                    Close();
                else if (_page == null)
                    Show(0, 0);
            }
        }

        /// <summary>
        /// Both positions are ignored, unlike Syncfusion's layout, which places the popup at that
        /// point; here the content fills a modal page pushed over the main page without animation.
        /// </summary>
        public void Show(double xPosition, double yPosition)
        {
            if (_page != null)
                return;
            PopupView.Content = PopupView.ContentTemplate?.CreateContent() as View;
            _page = new ContentPage { Content = PopupView };
            Application.Current.MainPage.Navigation.PushModalAsync(_page, false);
        }

        private void Close()
        {
            if (_page == null)
                return;
            var navigation = Application.Current.MainPage.Navigation;
            var stack = navigation.ModalStack;
            if (stack.Count > 0 && stack[stack.Count - 1] == _page)
                navigation.PopModalAsync(false);
            _page.Content = null;
            _page = null;
        }
    }

    public class PopupView : ContentView
    {
        public PopupStyle PopupStyle { get; } = new PopupStyle();

        public DataTemplate ContentTemplate { get; set; }

        public AnimationMode AnimationMode { get; set; }

        public bool ShowHeader { get; set; }

        public bool ShowFooter { get; set; }
    }

    public class PopupStyle
    {
        public double CornerRadius { get; set; }
    }

    public enum AnimationMode
    {
        SlideOnRight
    }
}
