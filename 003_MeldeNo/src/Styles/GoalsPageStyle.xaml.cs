/*
 * Defines a resource dictionary whose entries come from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MeldeNo.Styles {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class GoalsPageStyle : ResourceDictionary {
    
    public GoalsPageStyle() {
      // Loads the XAML-defined resources; skipping this leaves the dictionary empty.
      this.InitializeComponent();
    }
  }
}
