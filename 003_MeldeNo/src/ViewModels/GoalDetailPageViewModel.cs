/*
 * Shows one goal passed in during navigation and lets the user mark it met, delete it, or open the
 * goal editor for it. OnNavigatingTo reads the Goal under "GoalDetail", fills the display text
 * from its available goal and from answers to two fixed questions, and sets IsGoalMet when an
 * achieve date exists. Every command reads SelectedGoal, so each one assumes that navigation has
 * happened. The met and delete commands call the goal service with the goal id and go back on
 * success, while the update command fetches goal types matching Behaviour and opens the add-goal
 * page. IsBusy is raised around each service call and cleared on errors.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using TalmeTix.SDK.GraphQL;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class GoalDetailPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        private readonly IGoalService _goalService;

        private bool _isGoalMet;
        public bool IsGoalMet
        {
            get { return _isGoalMet; }
            set { SetProperty(ref _isGoalMet, value); }
        }

        /// <summary>
        /// Set only from navigation parameters; the commands read its Id or pass the whole object.
        /// </summary>
        public Goal SelectedGoal { get; set; }

        private string _whatText;
        public string WhatText
        {
            get { return _whatText; }
            set { SetProperty(ref _whatText, value); }
        }

        private string _howText;
        public string HowText
        {
            get { return _howText; }
            set { SetProperty(ref _howText, value); }
        }

        private string _frequencyText;
        public string FrequencyText
        {
            get { return _frequencyText; }
            set { SetProperty(ref _frequencyText, value); }
        }

        /// <summary>
        /// Keeps its previous value when the goal's behaviour is null, because SetBehaviour skips
        /// the assignment.
        /// </summary>
        private EBehaviour _behaviour;
        public EBehaviour Behaviour
        {
            get { return _behaviour; }
            set { SetProperty(ref _behaviour, value); }
        }

        public GoalDetailPageViewModel(INavigationService navigationService, IPageDialogService dialogService, IGoalService goalService) : base(navigationService)
        {
            Title = "Goal detail";
            _navigationService = navigationService;
            _dialogService = dialogService;
            _goalService = goalService;
        }

        public ICommand GoalMetCommand
        {
            get
            {
                // SelectedGoal.Id must have a value, since reading .Value on an empty one throws
                // and the error lands in the catch blocks below.
                return new Command(async (parameter) =>
                {
                    try
                    {
                        IsBusy = true;
                        await _goalService.SetGoalCompleteAsync(SelectedGoal.Id.Value);
                        IsBusy = false;
                        // Going back happens only after the service call succeeds, so any
                        // exception keeps the user on this page.
                        await _navigationService.GoBackAsync();
                    }
                    catch (TalmeTixException ex) 
                    {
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

        public ICommand DeleteGoal
        {
            get
            {
                return new Command(async (parameter) =>
                {
                    try
                    {
                        IsBusy = true;
                        // A TalmeTixException's message is shown to the user; any other error is
                        // logged.
                        await _goalService.DeleteGoalAsync(SelectedGoal.Id.Value);
                        IsBusy = false;
                        await _navigationService.GoBackAsync();
                    }
                    catch (TalmeTixException ex)
                    {
                        Crashes.TrackError(ex);
                        IsBusy = false;
                        // IsBusy is already cleared when the alert appears.
                        await _dialogService.DisplayAlertAsync(null, ex.Message, "Ok");
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        IsBusy = false;
                    }
                });
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                return new Command(async (parameter) =>
                {
                    try
                    {
                        IsBusy = true;
                        // Only goal types whose Behaviour equals the current Behaviour are kept.
                        // If the goal had no behaviour, Behaviour still holds its default enum
                        // value and that value is used as the filter.
                        var availableGoalTypes = (await _goalService.GetAvailableGoalsAsync()).Where(g => g.Behaviour == Behaviour).ToList();
                        IsBusy = false;
                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add("AvailableGoals", availableGoalTypes);
                        parameters.Add("UpdateGoal", SelectedGoal);
                        // Passes the filtered types under "AvailableGoals" and this goal under
                        // "UpdateGoal". Because this is relative navigation, this page stays on
                        // the stack beneath the new one.
                        await _navigationService.NavigateAsync("AddNewGoalPage", parameters, false, true);
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including one from the service, is tracked without an
                        // alert.
                        Crashes.TrackError(ex);
                        IsBusy = false;
                    }
                });
            }
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Without "GoalDetail", the text fields stay empty and SelectedGoal stays null.
            if (parameters.ContainsKey("GoalDetail"))
            {
                SelectedGoal = (Goal)parameters["GoalDetail"];
                SetBehaviour(SelectedGoal.AvailableGoal.Behaviour);
                WhatText = SelectedGoal.AvailableGoal.Title;
                // Answers are matched by exact question text, so if no detail matches,
                // FirstOrDefault returns null and the ?. operator leaves the text null.
                // UserGoalDetails itself must be non-null.
                HowText = SelectedGoal.UserGoalDetails.FirstOrDefault(g => g.Question == "How do you want to do it?")?.Response;
                FrequencyText = SelectedGoal.UserGoalDetails.FirstOrDefault(g => g.Question == "How often do you want do to it?")?.Response;

                // IsGoalMet is only ever set to true here, never back to false.
                if (SelectedGoal.AchieveDate.HasValue)
                {
                    IsGoalMet = true;
                }
                Analytics.TrackEvent("Goal detail viewed");
            }
        }

        /// <summary>
        /// A null behaviour leaves Behaviour unchanged instead of resetting it.
        /// </summary>
        private void SetBehaviour(EBehaviour? eBehaviour)
        {
            if (eBehaviour.HasValue)
            {
                Behaviour = eBehaviour.Value;
            }
        }
    }
}
