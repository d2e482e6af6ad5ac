/*
 * Shows one BehaviourInfo that was passed in when navigating to the popup.
 */
using MeldeNo.Models;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;

namespace MeldeNo.ViewModels
{
    public class RewardInfoPopupPageViewModel : AppBasePageViewModel
    {
        private BehaviourInfo _rewardInfo;
        public BehaviourInfo RewardInfo
        {
            get { return _rewardInfo; }
            set { SetProperty(ref _rewardInfo, value); }
        }

        public RewardInfoPopupPageViewModel(INavigationService navigationService) : base(navigationService)
        {

        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // If the key is missing, RewardInfo keeps its earlier value, which is null on first
            // display.
            if(parameters.ContainsKey("RewardInfo"))
            {
                RewardInfo = (BehaviourInfo)parameters["RewardInfo"];
            }
            // Runs whether or not the parameter was present.
            Analytics.TrackEvent("Reward info viewed");
        }
    }
}
