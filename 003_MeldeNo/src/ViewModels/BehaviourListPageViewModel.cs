/*
 * Shows the behaviour categories from Constants and turns a tap on one into navigation to
 * AddNewGoalPage. Selecting an item runs LoadData, which fetches every available goal and keeps
 * those whose Behaviour equals the tapped one. The filtered list is then passed on under
 * "AvailableGoals". Failures are only tracked, with no dialog, and the user stays on the list.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace MeldeNo.ViewModels
{
    public class BehaviourListPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IGoalService _goalService;

        private ObservableCollection<AvailableGoalType> _goalItems;

        private AvailableGoalType _selectedGoalItem;

        public BehaviourListPageViewModel(INavigationService navigationService)
                : base(navigationService)
        {
            Title = "New goal";
            _navigationService = navigationService;
            // The goal service is constructed here rather than received through the constructor.
            _goalService = new GoalService();

            GoalItems = Constants.BehaviourItems();
        }

        public ObservableCollection<AvailableGoalType> GoalItems { get => _goalItems; set => SetProperty(ref _goalItems, value); }
        public AvailableGoalType SelectedGoalItem
        {
            // The getter always returns null, so a binding that reads it back sees no selection.
            get => null;
            set
            {
                // The call below does not depend on SetProperty's result, so picking the same item
                // twice still navigates.
                SetProperty(ref _selectedGoalItem, value);
                if (_selectedGoalItem != null)
                {
                    // A null selection does nothing.
                    LoadData.Execute(_selectedGoalItem);
                }
            }
        }

        public ICommand LoadData
        {
            get
            {
                return new Command<AvailableGoalType>(async goal =>
                {
                    try
                    {
                        IsBusy = true;
                        // If the selected Behaviour matches no goal, an empty list is still passed
                        // and navigation still happens.
                        var goalAvailableGoalTypes = (await _goalService.GetAvailableGoalsAsync())
                                .Where(g => g.Behaviour == goal.Behaviour).ToList();

                        var navigationParams = new NavigationParameters
                        {
                            { "AvailableGoals", goalAvailableGoalTypes }
                        };

                        await _navigationService.NavigateAsync("AddNewGoalPage", navigationParams, false);
                        // IsBusy is reset on success and in both catch blocks, so the busy state
                        // ends on every path.
                        IsBusy = false;
                    }
                    catch (TalmeTixException ex)
                    {
                        // The error is tracked, but no message is shown to the user.
                        Crashes.TrackError(ex);
                        IsBusy = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        IsBusy = false;
                    }
                });
            }
        }
    }
}
