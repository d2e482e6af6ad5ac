/*
 * Backs a rewards screen: when the page becomes active, it fetches rewards from the reward
 * service, maps each one into a Reward, and splits them into six behaviour lists, each with gold,
 * silver and bronze counts for binding. The IsActive setter drives loading, so a load runs only
 * after the page is marked active and never while it is inactive. RewardItems is filled first, and
 * SetupCounts derives every group and count from it, so that order must hold. String keys passed
 * as command parameters pick either a group for the detail page or an info entry for the info
 * popup.
 */
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class RewardsPageViewModel : AppBasePageViewModel, IActiveAware
    {
        private readonly IPageDialogService _dialogService;
        private readonly IRewardService _rewardService;
        /// <summary>
        /// Backing field for RewardItems. It holds the flat list of every reward mapped in the last
        /// load, and the per-behaviour lists are all filtered from it.
        /// </summary>
        private List<Reward> _rewardItems;
        /// <summary>
        /// Holds the last value assigned to SelectedRewardItem. Only the setter uses it, to decide
        /// whether to open the popup.
        /// </summary>
        private GoalOld _selectedRewardItem;
        public RewardsPageViewModel(INavigationService navigationService, IPageDialogService dialogService,
            IRewardService rewardService) : base(navigationService)
        {
            Title = "Rewards";
            _dialogService = dialogService;
            _rewardService = rewardService;
            // Info entries are built once here and never reloaded. ShowRewardInfoPage searches
            // them by behaviour.
            RewardInfos = Constants.RewardInfoItems();
            // The lists must exist before the first load, because ResetData calls Clear on each of
            // them.
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            RewardItems = new List<Reward>();
            ExerciseItems = new List<Reward>();
            SleepItems = new List<Reward>();
            ScreenTimeItems = new List<Reward>();
            DrinksItems = new List<Reward>();
            SmokingItems = new List<Reward>();
            FoodItems = new List<Reward>();
        }

        /// <summary>
        /// Each read of this property builds a new Command, so RaiseIsActiveChanged executes a
        /// fresh instance every time.
        /// </summary>
        public ICommand LoadRewards => new Command(async () =>
        {
            // Loading is meant to be triggered from RaiseIsActiveChanged. This guard turns any
            // execution while the page is inactive into a no-op.
            if (!IsActive)
            {
                return;
            }
            
            IsBusy = true;
            Analytics.TrackEvent("Rewards page viewed");
            try
            {
                var rewards = await _rewardService.GetRewardsAsync();
                // A null result returns before ResetData, so the lists and counts from the
                // previous load stay as they were.
                if (rewards == null)
                {
                    IsBusy = false;
                    return;
                }
                // Clearing happens only after a non-null result and before the mapping loop. If
                // building any item throws, the catch blocks leave RewardItems partly filled while
                // the groups and counts still reflect the previous load.
                ResetData(); 
                foreach (var reward in rewards)
                {
                    var r = new Reward()
                    {
                        Behaviour = reward.RewardDetails.BehaviourReward.Value,
                        RewardId = reward.RewardId,
                        RewardType = reward.RewardDetails.TypeReward.Value,
                        Description = reward.RewardDetails.Description,
                        AchieveDate = reward.AchieveDate.Value
                    };
                    RewardItems.Add(r);
                }
                // Groups and counts are derived only after every reward has been added to
                // RewardItems.
                SetupCounts();
                IsBusy = false;
            }
            catch (TalmeTixException ex)
            {
                // Both handlers report the error to crash tracking and clear the busy flag.
                // Neither rethrows nor shows a dialog, so the user sees no message.
                Crashes.TrackError(ex);
                IsBusy = false;
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
            }
        });

        /// <summary>
        /// Empties RewardItems in place, keeping the same list instance, and empties each behaviour
        /// list too.
        /// </summary>
        private void ResetData()
        {
            RewardItems.Clear();
            ExerciseItems.Clear();
            SleepItems.Clear();
            ScreenTimeItems.Clear();
            DrinksItems.Clear();
            SmokingItems.Clear();
            FoodItems.Clear();
        }
        /// <summary>
        /// Rebuilds each behaviour list from RewardItems and counts its gold, silver and bronze
        /// entries. Example: two Exercise Gold rewards, one Exercise Bronze and one Food Silver
        /// give ExerciseGoldCount 2, ExerciseSilverCount 0, ExerciseBronzeCount 1 and
        /// FoodSilverCount 1, with every other count 0. A reward whose behaviour is none of the six
        /// stays only in RewardItems.
        /// </summary>
        private void SetupCounts()
        {
            // Within LoadRewards the flag is already true. This method sets it back to false at
            // its end, before LoadRewards does the same.
            IsBusy = true;
            const TalmeTix.SDK.GraphQL.ERewardType gold = TalmeTix.SDK.GraphQL.ERewardType.Gold;
            const TalmeTix.SDK.GraphQL.ERewardType silver = TalmeTix.SDK.GraphQL.ERewardType.Silver;
            ExerciseItems = RewardItems.Where(r => r.Behaviour == TalmeTix.SDK.GraphQL.EBehaviour.Exercise).ToList();
            ExerciseGoldCount = ExerciseItems.Count(e => e.RewardType == gold);
            ExerciseSilverCount = ExerciseItems.Count(e => e.RewardType == silver);
            ExerciseBronzeCount = ExerciseItems.Count(e => e.RewardType == TalmeTix.SDK.GraphQL.ERewardType.Bronze);

            SleepItems = RewardItems.Where(r => r.Behaviour == TalmeTix.SDK.GraphQL.EBehaviour.Sleeping).ToList();
            SleepGoldCount = SleepItems.Count(e => e.RewardType == gold);
            SleepSilverCount = SleepItems.Count(e => e.RewardType == silver);
            SleepBronzeCount = SleepItems.Count(e => e.RewardType == TalmeTix.SDK.GraphQL.ERewardType.Bronze);

            ScreenTimeItems = RewardItems.Where(r => r.Behaviour == TalmeTix.SDK.GraphQL.EBehaviour.ScreenTime).ToList();
            ScreenTimeGoldCount = ScreenTimeItems.Count(e => e.RewardType == gold);
            ScreenTimeSilverCount = ScreenTimeItems.Count(e => e.RewardType == silver);
            ScreenTimeBronzeCount = ScreenTimeItems.Count(e => e.RewardType == TalmeTix.SDK.GraphQL.ERewardType.Bronze);


            DrinksItems = RewardItems.Where(r => r.Behaviour == TalmeTix.SDK.GraphQL.EBehaviour.Alcohol).ToList();
            DrinksGoldCount = DrinksItems.Count(e => e.RewardType == gold);
            DrinksSilverCount = DrinksItems.Count(e => e.RewardType == silver);
            DrinksBronzeCount = DrinksItems.Count(e => e.RewardType == TalmeTix.SDK.GraphQL.ERewardType.Bronze);


            SmokingItems = RewardItems.Where(r => r.Behaviour == TalmeTix.SDK.GraphQL.EBehaviour.Smoking).ToList();
            SmokingGoldCount = SmokingItems.Count(e => e.RewardType == gold);
            SmokingSilverCount = SmokingItems.Count(e => e.RewardType == silver);
            SmokingBronzeCount = SmokingItems.Count(e => e.RewardType == TalmeTix.SDK.GraphQL.ERewardType.Bronze);

            FoodItems = RewardItems.Where(c => c.Behaviour == TalmeTix.SDK.GraphQL.EBehaviour.Food).ToList();
            FoodBronzeCount = FoodItems.Count(c => c.RewardType == TalmeTix.SDK.GraphQL.ERewardType.Bronze);
            FoodSilverCount = FoodItems.Count(c => c.RewardType == silver);
            FoodGoldCount = FoodItems.Count(c => c.RewardType == gold);
            IsBusy = false;
        }

        /// <summary>
        /// Filled by SetupCounts and handed to RewardDetailPage through Rewards(object).
        /// </summary>
        public List<Reward> ExerciseItems { get; set; }
        public List<Reward> SleepItems { get; set; }
        public List<Reward> ScreenTimeItems { get; set; }
        public List<Reward> DrinksItems { get; set; }
        public List<Reward> SmokingItems { get; set; }
        public List<Reward> FoodItems { get; set; }
        public List<BehaviourInfo> RewardInfos { get; set; }

        public List<Reward> RewardItems
        {
            get => _rewardItems;
            set
            {
                // Raises change notification only when a different list is assigned. Add and Clear
                // on the same list raise none.
                SetProperty(ref _rewardItems, value, nameof(RewardItems));
            }
        }

        /// <summary>
        /// The getter always returns null, so a binding never reads a selection back. Assigning a
        /// non-null item opens the reward popup.
        /// </summary>
        public GoalOld SelectedRewardItem
        {
            get => null;
            set
            {
                SetProperty(ref _selectedRewardItem, value, nameof(SelectedRewardItem));
                if (_selectedRewardItem != null)
                {
                    // Navigation is started without awaiting, and the selected item is not passed
                    // to the popup.
                    NavigationService.NavigateAsync("RewardPopupPage");
                }
            }
        }

        /// <summary>
        /// The command parameter is a behaviour key such as "exercise" or "screen". The matching
        /// group list is passed under the "Reward" key.
        /// </summary>
        public ICommand GoToRewardDetailPage => new Command(behaviour =>
        {
            var rewards = Rewards(behaviour);
            var navigationParameters = new NavigationParameters {{"Reward", rewards}};
            NavigationService.NavigateAsync("RewardDetailPage", navigationParameters);
        });

        /// <summary>
        /// The key is mapped through GetBehaviour, so an unrecognised key shows the Exercise entry.
        /// If RewardInfos has no entry for that behaviour, null is passed under "RewardInfo".
        /// </summary>
        public ICommand ShowRewardInfoPage => new Command(behaviour =>
        {
            var rewardInfo = RewardInfos.FirstOrDefault(r => r.Behaviour == GetBehaviour(behaviour));
            var navigationParameters = new NavigationParameters { { "RewardInfo", rewardInfo } };
            NavigationService.NavigateAsync("RewardInfoPopupPage", navigationParameters);
        });

        /// <summary>
        /// Maps a behaviour key to its group list, and an unknown key returns a new empty list. The
        /// parameter must not be null, because ToString is called on it. These keys must stay in
        /// step with GetBehaviour.
        /// </summary>
        private List<Reward> Rewards(object behaviour)
        {
            var rewards = new List<Reward>();
            switch (behaviour.ToString())
            {
                case "exercise":
                    rewards = ExerciseItems;
                    break;
                case "food":
                    rewards = FoodItems;
                    break;
                case "sleep":
                    rewards = SleepItems;
                    break;
                case "screen":
                    rewards = ScreenTimeItems;
                    break;
                case "drinks":
                    rewards = DrinksItems;
                    break;
                case "smoking":
                    rewards = SmokingItems;
                    break;
                default:
                    break;
            }

            return rewards;
        }

        /// <summary>
        /// Maps the same keys to the SDK enum: "screen" gives ScreenTime and "drinks" gives
        /// Alcohol. Any other key falls back to Exercise.
        /// </summary>
        private TalmeTix.SDK.GraphQL.EBehaviour GetBehaviour(object behaviour)
        {
            switch (behaviour.ToString())
            {
                case "exercise":
                    return TalmeTix.SDK.GraphQL.EBehaviour.Exercise;
                case "food":
                    return TalmeTix.SDK.GraphQL.EBehaviour.Food;
                case "sleep":
                    return TalmeTix.SDK.GraphQL.EBehaviour.Sleeping;
                case "screen":
                    return TalmeTix.SDK.GraphQL.EBehaviour.ScreenTime;
                case "drinks":
                    return TalmeTix.SDK.GraphQL.EBehaviour.Alcohol;
                case "smoking":
                    return TalmeTix.SDK.GraphQL.EBehaviour.Smoking;
                default:
                    return TalmeTix.SDK.GraphQL.EBehaviour.Exercise;

            }
        }

        public ICommand SelectedRewardType =>
            new Command(rewardType =>
            {
            });

        /// <summary>
        /// All three view-all commands open the same notification popup with no parameters.
        /// </summary>
        public ICommand ViewAllStepsCommand =>
            new Command(async () => { await NavigationService.NavigateAsync("NotificationPopupPage"); });

        public ICommand ViewAllExerciseCommand =>
            new Command(async () => { await NavigationService.NavigateAsync("NotificationPopupPage"); });

        public ICommand ViewAllChallengesCommand =>
            new Command(async () => { await NavigationService.NavigateAsync("NotificationPopupPage"); });

        #region IActiveAware
        /// <summary>
        /// Raised by RaiseIsActiveChanged whenever IsActive actually changes.
        /// </summary>
        public event EventHandler IsActiveChanged;

        private bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            // Prism's SetProperty runs RaiseIsActiveChanged only when the value changes, so
            // setting true again while already active does not reload.
            set => SetProperty(ref _isActive, value, RaiseIsActiveChanged);
        }

        /// <summary>
        /// Listeners are notified first. A change to active then starts a load, while a change to
        /// inactive only raises the event.
        /// </summary>
        protected virtual void RaiseIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
            if (IsActive)
            {
                LoadRewards.Execute(null);
            }
        }

        #endregion

        #region Counts 
        /// <summary>
        /// Backing fields for the per-behaviour medal counts written by SetupCounts.
        /// </summary>
        private int _exerciseBronzeCount;
        private int _exerciseSilverCount;
        private int _exerciseGoldCount;
        private int _foodBronzeCount;
        private int _foodSilverCount;
        private int _foodGoldCount;
        private int _sleepBronzeCount;
        private int _sleepSilverCount;
        private int _sleepGoldCount;
        private int _screenTimeBronzeCount;
        private int _screenTimeSilverCount;
        private int _screenTimeGoldCount;
        private int _drinksBronzeCount;
        private int _drinksSilverCount;
        private int _drinksGoldCount;
        private int _smokingBronzeCount;
        private int _smokingSilverCount;
        private int _smokingGoldCount;

        /// <summary>
        /// Each count property notifies bound views through SetProperty, which raises a change only
        /// when the new count differs from the stored one.
        /// </summary>
        public int ExerciseBronzeCount
        {
            get => _exerciseBronzeCount;
            set => SetProperty(ref _exerciseBronzeCount, value);
        }

        public int ExerciseSilverCount
        {
            get => _exerciseSilverCount;
            set => SetProperty(ref _exerciseSilverCount, value);
        }

        public int ExerciseGoldCount
        {
            get => _exerciseGoldCount;
            set => SetProperty(ref _exerciseGoldCount, value);
        }

        public int FoodBronzeCount
        {
            get => _foodBronzeCount;
            set => SetProperty(ref _foodBronzeCount, value);
        }

        public int FoodSilverCount
        {
            get => _foodSilverCount;
            set => SetProperty(ref _foodSilverCount, value);
        }

        public int FoodGoldCount
        {
            get => _foodGoldCount;
            set => SetProperty(ref _foodGoldCount, value);
        }

        public int SleepBronzeCount
        {
            get => _sleepBronzeCount;
            set => SetProperty(ref _sleepBronzeCount, value);
        }

        public int SleepSilverCount
        {
            get => _sleepSilverCount;
            set => SetProperty(ref _sleepSilverCount, value);
        }

        public int SleepGoldCount
        {
            get => _sleepGoldCount;
            set => SetProperty(ref _sleepGoldCount, value);
        }
        public int ScreenTimeBronzeCount
        {
            get => _screenTimeBronzeCount;
            set => SetProperty(ref _screenTimeBronzeCount, value);
        }

        public int ScreenTimeSilverCount
        {
            get => _screenTimeSilverCount;
            set => SetProperty(ref _screenTimeSilverCount, value);
        }

        public int ScreenTimeGoldCount
        {
            get => _screenTimeGoldCount;
            set => SetProperty(ref _screenTimeGoldCount, value);
        }

        public int DrinksBronzeCount
        {
            get => _drinksBronzeCount;
            set => SetProperty(ref _drinksBronzeCount, value);
        }

        public int DrinksSilverCount
        {
            get => _drinksSilverCount;
            set => SetProperty(ref _drinksSilverCount, value);
        }

        public int DrinksGoldCount
        {
            get => _drinksGoldCount;
            set => SetProperty(ref _drinksGoldCount, value);
        }

        public int SmokingBronzeCount
        {
            get => _smokingBronzeCount;
            set => SetProperty(ref _smokingBronzeCount, value);
        }

        public int SmokingSilverCount
        {
            get => _smokingSilverCount;
            set => SetProperty(ref _smokingSilverCount, value);
        }

        /// <summary>
        /// Like the other counts, this keeps its last value when a load fails or returns null.
        /// </summary>
        public int SmokingGoldCount
        {
            get => _smokingGoldCount;
            set => SetProperty(ref _smokingGoldCount, value);
        }
        #endregion
    }
}
