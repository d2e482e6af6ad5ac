/*
 * Resource dictionary whose entries come from paired XAML markup, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoalDetailStyle : ResourceDictionary
    {
        public GoalDetailStyle()
        {
            // Fills the dictionary from that markup; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
