/*
 * Code-behind for the goal detail page, whose layout comes from its paired XAML.
 */
using MeldeNo.Converters;
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Detail
{
    public partial class GoalDetailPage : AppBasePage
    {
        public GoalDetailPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
