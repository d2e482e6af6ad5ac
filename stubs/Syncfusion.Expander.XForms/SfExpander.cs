// Stand-in for Syncfusion.XForms.Expander.SfExpander (Syncfusion Essential Studio for Xamarin).
// A vertical stack of Header and Content: a tap on the header toggles IsExpanded, and the content
// is visible only while IsExpanded is true. No animation.
using Xamarin.Forms;

namespace Syncfusion.XForms.Expander
{
    public class SfExpander : StackLayout
    {
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(SfExpander), false,
                propertyChanged: (b, o, n) => ((SfExpander)b).UpdateContent());

        private readonly TapGestureRecognizer _headerTap = new TapGestureRecognizer();
        private View _header;
        private View _content;

        public SfExpander()
        {
            Spacing = 0;
            _headerTap.Tapped += (s, e) => IsExpanded = !IsExpanded;
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        /// <summary>
        /// Nothing here reads this or the four properties below. The content therefore shows or
        /// hides at once, whereas Syncfusion's expander animates the change and draws the header
        /// colour and icon.
        /// </summary>
        public double AnimationDuration { get; set; }

        public AnimationEasing AnimationEasing { get; set; }

        public DynamicSizeMode DynamicSizeMode { get; set; }

        public Color HeaderBackgroundColor { get; set; }

        public IconPosition HeaderIconPosition { get; set; }

        public View Header
        {
            get => _header;
            set
            {
                if (_header != null)
                {
                    _header.GestureRecognizers.Remove(_headerTap);
                    Children.Remove(_header);
                }
                _header = value;
                if (_header != null)
                {
                    _header.GestureRecognizers.Add(_headerTap);
                    Children.Insert(0, _header);
                }
            }
        }

        public View Content
        {
            get => _content;
            set
            {
                if (_content != null)
                    Children.Remove(_content);
                _content = value;
                if (_content != null)
                {
                    Children.Add(_content);
                    UpdateContent();
                }
            }
        }

        private void UpdateContent()
        {
            if (_content != null)
                _content.IsVisible = IsExpanded;
        }
    }

    public enum AnimationEasing
    {
        Linear
    }

    public enum DynamicSizeMode
    {
        Height
    }

    public enum IconPosition
    {
        None
    }
}
