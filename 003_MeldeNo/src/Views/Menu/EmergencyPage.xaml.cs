/*
 * Defines a page whose constructor only loads its XAML-declared layout.
 */
namespace MeldeNo.Views.Menu {
    
    
    public partial class EmergencyPage : global::MeldeNo.Views.Base.AppBasePage {
        
        public EmergencyPage() {
            // Named XAML elements are unavailable until this call completes.
            this.InitializeComponent();
        }
    }
}
