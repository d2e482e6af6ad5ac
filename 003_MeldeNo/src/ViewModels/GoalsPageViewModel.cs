/*
 * Loads the user's goals from the goal service, turns them into simpler Goal objects and shows
 * either the in-progress goals or the achieved ones. The full list is kept in
 * GoalsInProgressItemsUnfiltered. GoalsInProgressItems is replaced with a filtered copy whenever a
 * filter command runs. Loading is gated on IsActive, which Prism sets when this tab becomes the
 * active one, and the change handler then reloads. The two filter buttons are restyled by swapping
 * entries in the app-wide resource dictionary, not through bound properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
namespace MeldeNo.ViewModels
{
    public class GoalsPageViewModel : AppBasePageViewModel, IActiveAware
    {
        public event EventHandler IsActiveChanged;
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        private readonly IGoalService _goalService;
        /// <summary>
        /// Holds the complete list after each load, so each filter starts from every goal and never
        /// narrows a list that is already filtered.
        /// </summary>
        public ObservableCollection<Goal> GoalsInProgressItemsUnfiltered;
        private ObservableCollection<Goal> _goalsInProgressItems;
        private Goal _selectedGoalInProgress;
        private bool _isActive;
        private string _noDataMessage;


        public GoalsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
            IGoalService goalService) : base(navigationService)
        {
            Title = "Goals";
            _navigationService = navigationService;
            _dialogService = pageDialogService;
            _goalService = goalService;
            NoDataMessage = "No goal added. Please add a goal!";
            // IsActive is still false at this point, so this call stops at the guard in LoadGoals,
            // and goals load only once the tab is activated.
            LoadGoals.Execute(null);
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            LoadGoals.Execute(null);
            Analytics.TrackEvent("Goal tab viewed");
        }

        public bool IsActiveSelected { get; set; }

        public ObservableCollection<Goal> GoalsInProgressItems
        {
            get => _goalsInProgressItems;
            set => SetProperty(ref _goalsInProgressItems, value);
        }

        public Goal SelectedGoalsInProgressItem
        {
            // Always reports no selection, so the bound list keeps no row highlighted after the
            // change notification.
            get => null;
            set
            {
                SetProperty(ref _selectedGoalInProgress, value);
                // Navigation runs on every non-null set, whether or not SetProperty saw a new
                // value, so tapping the same goal again opens it again.
                if (_selectedGoalInProgress != null)
                {
                    var parameters = new NavigationParameters
                    {
                        {"GoalDetail", _selectedGoalInProgress}
                    };
                    _navigationService.NavigateAsync("GoalDetailPage", parameters, false);
                }
            }
        }

        public ICommand LoadGoals => new Command(async () =>
        {
            if (!IsActive) return;
            try
            {
                IsBusy = true;
                // Each load resets the view to the in-progress filter and its button styles,
                // whatever filter was showing before.
                MakeOnlyCompleteButtonTransparent();
                var goalsFromApi = await _goalService.GetGoalsAsync();
                GoalsInProgressItems =
                    new ObservableCollection<Goal>(CreateGoalDataForUi(goalsFromApi));
                //Saving all goals, to use it again without calling api
                GoalsInProgressItemsUnfiltered = GoalsInProgressItems;
                RefreshUnfilteredGoals();
                ShowActiveItemsOnly();
                IsActiveSelected = true;
                IsBusy = false;
            }
            catch (TalmeTixException ex)
            {
                // A failure while fetching or mapping happens before GoalsInProgressItems is
                // assigned, so the shown list stays as it was and the error only goes to crash
                // tracking.
                Crashes.TrackError(ex);
                IsBusy = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsBusy = false;
            }
        });

        /// <summary>
        /// Copies each API goal into a flatter Goal in input order. Behaviour and Title come from
        /// its AvailableGoal, and the subtitle comes from the answer to the how question.
        /// </summary>
        private static List<Goal> CreateGoalDataForUi(IEnumerable<GoalType> goals)
        {
            //creating a more simpler list to use it easily in the UI
            var goalsData = new List<Goal>();
            foreach (var goal in goals)
                goalsData.Add(new Goal
                {
                    Id = goal.Id,
                    AchieveDate = goal.AchieveDate,
                    Behaviour = goal.AvailableGoal.Behaviour,
                    Title = goal.AvailableGoal.Title,
                    SubTitle = GetQuestionResponse(goal),
                    UserGoalDetails = goal.UserGoalDetails,
                    AvailableGoal = goal.AvailableGoal
                });
            return goalsData;
        }

        /// <summary>
        /// Returns the Response of the first detail whose Question matches exactly (ordinal,
        /// case-sensitive), or an empty string if none does. For example, details Why?/Health and
        /// How do you want to do it?/Walk daily give Walk daily.
        /// </summary>
        private static string GetQuestionResponse(GoalType goal)
        {
            var responseFinal = "";
            foreach (var goalDetail in goal.UserGoalDetails)
                if (goalDetail.Question == "How do you want to do it?")
                    return goalDetail.Response;
            return responseFinal;
        }

        public ICommand InProgressCommand => new Command(() =>
        {
            try
            {
                IsBusy = true;
                IsActiveSelected = true;
                NoDataMessage = "No goal added. Please add a goal!";
                RaisePropertyChanged(nameof(NoDataMessage));
                MakeOnlyCompleteButtonTransparent();
                ShowActiveItemsOnly();
                IsBusy = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsBusy = false;
            }
        });

        public ICommand CompletedCommand => new Command(() =>
        {
            try
            {
                IsBusy = true;
                IsActiveSelected = false;
                NoDataMessage = "No achieved goal yet!";
                RaisePropertyChanged(nameof(NoDataMessage));
                MakeOnlyProgressButtonTransparent();
                ShowCompletedItemsOnly();
                IsBusy = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsBusy = false;
            }
        });


        public ICommand AddNewGoalCommand => new Command(async () =>
        {
            await _navigationService.NavigateAsync("BehaviourListPage");
        });

        private static void MakeOnlyProgressButtonTransparent()
        {
            // The in-progress key gets the transparent style and the inactive key gets the
            // progress style, so any element that resolves these keys at run time sees the swap.
            Application.Current.Resources["activeProgressStyle"] =
                Application.Current.Resources["ButtonTransparentStyle"];
            Application.Current.Resources["inactiveStyle"] = Application.Current.Resources["ButtonProgressStyle"];
        }

        private static void MakeOnlyCompleteButtonTransparent()
        {
            Application.Current.Resources["activeProgressStyle"] = Application.Current.Resources["ButtonProgressStyle"];
            Application.Current.Resources["inactiveStyle"] = Application.Current.Resources["ButtonTransparentStyle"];
        }

        private void ShowActiveItemsOnly()
        {
            // ResetItems restores the full list first. Without it, switching from Completed to In
            // progress would filter the achieved-only list and show nothing.
            ResetItems();
            var orderedList = GoalsInProgressItems
                .Where(g => !g.AchieveDate.HasValue).OrderBy(g => g.Id).ToList();
            SetList(orderedList);
        }

        private void ShowCompletedItemsOnly()
        {
            ResetItems();
            var orderedList = GoalsInProgressItems
                .Where(g => g.AchieveDate.HasValue).OrderBy(g => g.AchieveDate).ToList();
            SetList(orderedList);
        }

        private void ResetItems()
        {
            GoalsInProgressItems = GoalsInProgressItemsUnfiltered;
        }

        private void RefreshUnfilteredGoals()
        {
            GoalsInProgressItemsUnfiltered = GoalsInProgressItems;
        }

        private void SetList(List<Goal> list)
        {
            // A new collection is needed because after ResetItems GoalsInProgressItems is the same
            // instance as the unfiltered list, and changing it in place would drop goals from the
            // full list.
            GoalsInProgressItems = new ObservableCollection<Goal>(list);
        }

        public bool IsActive
        {
            get => _isActive;
            // Prism calls RaiseIsActiveChanged only when the value actually changes.
            set => SetProperty(ref _isActive, value, RaiseIsActiveChanged);
        }

        public string NoDataMessage
        {
            get => _noDataMessage;
            set => SetProperty(ref _noDataMessage, value);
        }

        protected virtual void RaiseIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
            // Refetches every time the tab becomes active.
            if (IsActive)
                LoadGoals.Execute(null);
        }
    }
}
