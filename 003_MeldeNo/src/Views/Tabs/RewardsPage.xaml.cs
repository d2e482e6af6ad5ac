using MeldeNo.ViewModels.Tabs;
using MeldeNo.Views.Base;

namespace MeldeNo.Views.Tabs
{
    public partial class RewardsPage : AppBasePage
    {
        public RewardsPage()
        {
            // Loads the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
