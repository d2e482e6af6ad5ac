/*
 * A page deriving from AppBasePage, with its XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

using MeldeNo.Views.Base;

namespace MeldeNo.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : AppBasePage
    {
        public NotificationPage()
        {
            // Builds the XAML-defined controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
