/*
 * Code-behind for a help page whose layout is defined in compiled XAML.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Menu
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class HelpPage : AppBasePage
  {
    public HelpPage()
    {
      // Builds the XAML layout; elements named in the markup are null until this runs.
      InitializeComponent();
    }
  }
}
