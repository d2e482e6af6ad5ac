/*
 * Empty bindable view model for the reward popup, with no state.
 */
using Prism.Mvvm;


namespace MeldeNo.ViewModels
{
    public class RewardPopupPageViewModel : BindableBase
    {
        public RewardPopupPageViewModel()
        {
        }
    }
}
