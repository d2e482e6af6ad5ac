// Stand-in for Xamarin.Forms.Markup (the C# Markup extension methods of XF 4.6-4.8, gone in XF 5):
// each sets the named layout properties on the view and returns the same view.
using Xamarin.Forms;

namespace Xamarin.Forms.Markup
{
    public static class ViewExtensions
    {
        public static TView Start<TView>(this TView view) where TView : View
        {
            view.HorizontalOptions = LayoutOptions.Start;
            return view;
        }

        public static TView End<TView>(this TView view) where TView : View
        {
            view.HorizontalOptions = LayoutOptions.End;
            return view;
        }

        public static TView Center<TView>(this TView view) where TView : View
        {
            view.HorizontalOptions = LayoutOptions.Center;
            view.VerticalOptions = LayoutOptions.Center;
            return view;
        }

        public static TView FillExpand<TView>(this TView view) where TView : View
        {
            view.HorizontalOptions = LayoutOptions.FillAndExpand;
            view.VerticalOptions = LayoutOptions.FillAndExpand;
            return view;
        }

        public static TView CenterExpandVertical<TView>(this TView view) where TView : View
        {
            view.VerticalOptions = LayoutOptions.CenterAndExpand;
            return view;
        }

        public static TView Margin<TView>(this TView view, Thickness margin) where TView : View
        {
            view.Margin = margin;
            return view;
        }

        public static TView Margins<TView>(this TView view, double left = 0, double top = 0, double right = 0, double bottom = 0) where TView : View
        {
            view.Margin = new Thickness(left, top, right, bottom);
            return view;
        }
    }

    public static class LayoutExtensions
    {
        public static TLayout Padding<TLayout>(this TLayout layout, Thickness padding) where TLayout : Layout
        {
            layout.Padding = padding;
            return layout;
        }

        public static TLayout Padding<TLayout>(this TLayout layout, double horizontalSize, double verticalSize) where TLayout : Layout
        {
            layout.Padding = new Thickness(horizontalSize, verticalSize);
            return layout;
        }
    }
}
