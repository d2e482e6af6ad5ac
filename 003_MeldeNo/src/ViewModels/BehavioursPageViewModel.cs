/*
 * Bindable view model that holds no state and does nothing beyond its empty constructor.
 */
using Prism.Navigation;
using Prism.Mvvm;

namespace MeldeNo.ViewModels
{
    public class BehavioursPageViewModel : BindableBase
    {
        public BehavioursPageViewModel()
        {

        }
    }
}
