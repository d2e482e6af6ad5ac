/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaryEditPageStyle : ResourceDictionary
    {
        public DiaryEditPageStyle()
        {
            // Populates this dictionary from its XAML; skipping this leaves it empty.
            InitializeComponent();
        }
    }
}
