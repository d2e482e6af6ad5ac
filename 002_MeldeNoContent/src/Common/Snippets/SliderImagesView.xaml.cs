/*
 * Code-behind for a XAML-compiled content view. Its constructor only loads the markup through
 * InitializeComponent.
 */
using MeldeNo.Content.ZALRANEX.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Content.Common.Snippets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderImagesView : ContentView
    {
        public SliderImagesView()
        {
            InitializeComponent();
        }
    }
}
