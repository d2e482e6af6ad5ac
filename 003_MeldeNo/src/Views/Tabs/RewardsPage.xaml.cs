/*
 * Code-behind for an AppBasePage subclass whose layout is defined in compiled XAML.
 */
using Xamarin.Forms.Xaml;
using MeldeNo.Views.Base;

namespace MeldeNo.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RewardsPage : AppBasePage
    {
        public RewardsPage()
        {
            // Loads the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
