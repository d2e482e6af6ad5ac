/*
 * Code-behind for a compiled XAML resource dictionary whose entries load at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RewardStyles : ResourceDictionary
    {
        public RewardStyles()
        {
            // Without this call the dictionary holds none of its XAML-declared resources.
            InitializeComponent();
        }
    }
}
