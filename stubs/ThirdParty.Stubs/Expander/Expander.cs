// Stand-in for Xamarin.Forms.Expander (experimental in XF 4.x, not in XF 5.0.0.2662). The app only
// takes one as a parameter and binds to its IsExpanded, so it is a plain view holding that flag.
namespace Xamarin.Forms
{
    public class Expander : View
    {
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false);

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }
    }
}
