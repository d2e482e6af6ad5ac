/*
 * Builds the progress tab from its compiled XAML, runs the view model's setup once the page
 * exists, and adds a K suffix to each chart axis label.
 */
using MeldeNo.ViewModels;
using MeldeNo.Views.Base;
using PanCardView.Controls;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressPage : AppBasePage
    {
        public ProgressPage()
        {
            InitializeComponent();
            new IndicatorsControl();

            new Setter();

            // A null context or any other view model type skips PageInitialized.
            if(this.BindingContext is ProgressPageViewModel vm)
            {
                vm.PageInitialized();
            }
        }


        private void Axis_LabelCreated(object sender, ChartAxisLabelEventArgs e)
        {
            // For example, a label of 50 is shown as 50K.
            e.LabelContent += "K";
        }
    }
}
