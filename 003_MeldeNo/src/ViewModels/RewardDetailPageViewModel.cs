/*
 * Takes a list of rewards passed in by navigation and splits it into gold, silver and bronze
 * collections that the page binds to. Each collection is replaced as a whole through SetProperty,
 * so bindings are notified once per tier.
 */
using MeldeNo.Models;
using TalmeTix.SDK.GraphQL;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MeldeNo.ViewModels
{
    public class RewardDetailPageViewModel : AppBasePageViewModel
    {
        public RewardDetailPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Reward detail";
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // If the "Reward" key is missing, all three collections stay null.
            if(parameters.ContainsKey("Reward"))
            {
                IsBusy = true;
                // The value must be a List<Reward>, or the cast throws.
                List<Reward> rewards = (List<Reward>)parameters["Reward"];
                // Each reward goes into the collection that matches its RewardType. Rewards of any
                // other type are left out of all three, so a list of 2 gold and 1 silver reward
                // gives collections of 2, 1 and 0 items.
                GoldItems = new ObservableCollection<Reward>(rewards.Where(e => e.RewardType == ERewardType.Gold));
                SilverItems = new ObservableCollection<Reward>(rewards.Where(e => e.RewardType == ERewardType.Silver));
                BronzeItems = new ObservableCollection<Reward>(rewards.Where(e => e.RewardType == ERewardType.Bronze));
                Analytics.TrackEvent("Reward detail page viewed");
                IsBusy = false;
            }
        }

        private ObservableCollection<Reward> _bronzeItems;
        public ObservableCollection<Reward> BronzeItems
        {
            get { return _bronzeItems; }
            set { SetProperty(ref _bronzeItems, value); }
        }

        private ObservableCollection<Reward> _silverItems;
        public ObservableCollection<Reward> SilverItems
        {
            get { return _silverItems; }
            set { SetProperty(ref _silverItems, value); }
        }

        private ObservableCollection<Reward> _goldItems;
        public ObservableCollection<Reward> GoldItems
        {
            get { return _goldItems; }
            set { SetProperty(ref _goldItems, value); }
        }
    }
}
