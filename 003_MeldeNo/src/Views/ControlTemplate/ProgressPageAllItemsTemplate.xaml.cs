using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MeldeNo.Converters;

namespace MeldeNo.Views.ControlTemplate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressPageAllItemsTemplate : ContentView
    {
        public ProgressPageAllItemsTemplate()
        {
            // Builds the chart from XAML; series bind Drinks.Data and Smokings.Data from
            // BindingContext.
            InitializeComponent();
        }
    }
}
