/*
 * A Prism bindable view model with no properties, commands or navigation hooks of its own.
 */
using Prism.Mvvm;

namespace MeldeNo.ViewModels
{
    public class TrackingPageViewModel : BindableBase
    {
        public TrackingPageViewModel()
        {
        }
    }
}
