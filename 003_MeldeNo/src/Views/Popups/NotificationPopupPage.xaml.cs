/*
 * Popup page whose constructor only builds its markup-defined layout.
 */
using Rg.Plugins.Popup.Pages;

namespace MeldeNo.Views.Popups
{
    public partial class NotificationPopupPage : PopupPage
    {
        public NotificationPopupPage()
        {
            // Named elements are unavailable until this runs.
            InitializeComponent();
        }
    }
}
