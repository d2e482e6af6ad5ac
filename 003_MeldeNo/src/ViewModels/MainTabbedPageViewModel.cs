/*
 * Empty view model for the main tabbed page, with no state or commands.
 */
using Prism.Mvvm;

namespace MeldeNo.ViewModels
{
    public class MainTabbedPageViewModel : BindableBase
    {
        public MainTabbedPageViewModel()
        {
        }
    }
}
