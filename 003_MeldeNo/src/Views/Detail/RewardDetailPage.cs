/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in XAML, compiled at build time.
 */
using MeldeNo.Converters;
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MeldeNo.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RewardDetailPage : AppBasePage
    {
        public RewardDetailPage()
        {
            // Builds the XAML-declared controls; they don't exist before this call.
            InitializeComponent();
        }
    }
}
