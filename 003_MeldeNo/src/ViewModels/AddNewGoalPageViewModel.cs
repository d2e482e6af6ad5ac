/*
 * Backs the page for creating or editing a goal. Navigation parameters supply one of three things:
 * the goal types to choose from, a value returned from the entry popup, or an existing goal to
 * edit. The bound selections are then turned into question/response pairs and saved through the
 * goal service. Picking a goal type rebuilds the answer and frequency lists from that type's
 * questions and resets the visibility flags. Picking an answer may open the entry popup for free
 * text, whose result comes back through OnNavigatedTo as "EditData". The question strings act as
 * keys, shared between building the details on save and reading them back for editing.
 */
using GraphQL;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class AddNewGoalPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        
        /// <summary>
        /// Created directly here rather than passed in through the constructor like the navigation
        /// and dialog services.
        /// </summary>
        private readonly IGoalService _goalService;
        private AvailableGoalType _selectedAvailableGoalType;
        private AvailableGoalQuestionAnswerType _selectedAnswer;
        private AvailableGoalQuestionAnswerType _selectedFrequency;
        private string _otherText;
        private bool _isEdit;
        private bool _isSaveButtonEnable;
        private bool _isAnswerVisible;
        private bool _isFrequencyVisible;
        private bool _isOtherVisible;
        private ObservableCollection<AvailableGoalQuestionAnswerType> _answerOptions;
        private ObservableCollection<AvailableGoalQuestionAnswerType> _answerFrequency;
        private ObservableCollection<AvailableGoalType> _availableGoalTypes;
        private EBehaviour _behaviour;
        private ObservableCollection<GoalActionGroup> _goalActions;
        private ObservableCollection<GoalType> _behaviourItems;

        public AddNewGoalPageViewModel(INavigationService navigationService
            , IPageDialogService dialogService) : base(navigationService)
        {
            Title = "New goal";
            _navigationService = navigationService;
            _dialogService = dialogService;
            
            _goalService = new GoalService();
        }
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The list is expected to hold at least one item, since the first entry is read by
            // index to set the page behaviour.
            if (parameters.ContainsKey("AvailableGoals"))
            {
                IsEnablePopup = true;
                var availableGoals = (List<AvailableGoalType>) parameters["AvailableGoals"];
                
                AvailableGoalTypes = new ObservableCollection<AvailableGoalType>(availableGoals);
                SetBehaviour(availableGoals[0].Behaviour);
            }

            // Sent back by the entry popup opened from ShowOtherTextPopupCommand; its Value
            // becomes the free-text answer and shows the Other field when non-empty.
            if (parameters.ContainsKey("EditData"))
            {
                var editData = (Data)parameters["EditData"];
                OtherText = editData.Value;
                if (!OtherText.IsEmpty())
                {
                    IsOtherVisible = true;
                }
            }

            // Relies on AvailableGoalTypes having been set from "AvailableGoals" in the same
            // parameters, because the goal type is looked up there, and setting it fills the
            // AnswerOptions and AnswerFrequency lists searched just below.
            if (parameters.ContainsKey("UpdateGoal"))
            {
                IsEdit = true;
                // Turned off so that restoring an "Other" answer does not open the entry popup
                // from the SelectedAnswer setter; it is turned back on once every field is
                // restored.
                IsEnablePopup = false;
                SelectedGoal = (Goal) parameters["UpdateGoal"];
                var whatText = SelectedGoal.AvailableGoal.Title;
                var howText = SelectedGoal.UserGoalDetails.FirstOrDefault(g => g.Question.Equals("How do you want to do it?"))?.Response;
                var frequencyText = SelectedGoal.UserGoalDetails.FirstOrDefault(g => g.Question == "How often do you want do to it?")?.Response;
                SelectedAvailableGoalType = AvailableGoalTypes.FirstOrDefault(t => t.Title == whatText);
                // A stored response that matches none of the offered answers is treated as free
                // text: the "Other" option is selected and the response goes into OtherText. For
                // example, a stored "Walk the dog" with options "Run" and "Other" selects "Other"
                // with that text.
                if (AnswerOptions.Any(a => a.Answer == howText))
                {
                    SelectedAnswer = AnswerOptions.FirstOrDefault(a => a.Answer == howText);
                }
                else
                {
                    SelectedAnswer = AnswerOptions.FirstOrDefault(a => a.Answer == "Other");
                    OtherText = howText;
                }
                SelectedFrequency = AnswerFrequency.FirstOrDefault(f => f.Answer == frequencyText);
                
                IsEnablePopup = true;
                
                // Notifies the view of each restored selection once all of them have been set.
                RaisePropertyChanged("SelectedAvailableGoalType");
                RaisePropertyChanged("SelectedAnswer");
                RaisePropertyChanged("SelectedFrequency");
                RaisePropertyChanged("OtherText");
            }
        }
        
        #region Commands

        /// <summary>
        /// The typed Other text wins over the picked answer, so answer "Other" with OtherText
        /// "Swim" saves "Swim". Validation may stop the save with an alert; otherwise the details
        /// are inserted or updated and the page returns to the root.
        /// </summary>
        public ICommand SaveCommand => new Command(
            async parameter => 
            {
                IsBusy = true;
            
                var responseHowAnswer =  OtherText.IsEmpty() ? SelectedAnswer.Answer : OtherText;
                // A true result means validation failed and the alert has already been shown.
                if (await ValidateQuestionAndAnswers(responseHowAnswer))
                {
                    IsBusy = false;
                    return;
                }
            
                var goal = CreateGoalData(responseHowAnswer);
            
                try
                {
                    // Insert runs only for a new goal whose type has an id; update runs only when
                    // editing an existing goal. Busy is cleared in each branch after navigation
                    // completes.
                    if (SelectedAvailableGoalType.Id != null && !IsEdit)
                    {
                        await _goalService.InsertGoalAsync(goal,SelectedAvailableGoalType.Id.Value);
                        await _navigationService.GoBackToRootAsync();
                        IsBusy = false;
                    }

                    if (SelectedGoal != null && IsEdit)
                    {
                        await _goalService.UpdateGoalAsync(goal, SelectedGoal.Id.Value);
                        IsEdit = false;
                        await _navigationService.GoBackToRootAsync();
                        IsBusy = false;
                    }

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

        /// <summary>
        /// Opens the entry popup pre-filled with the current Other text; the edited value comes
        /// back to OnNavigatedTo under the same "EditData" key.
        /// </summary>
        public ICommand ShowOtherTextPopupCommand => new Command(
            async () =>
            {
                var editData = new Data()
                {
                    Value = OtherText, 
                    ValueLabel = "Other",
                    DataType = DataType.String
                };

                var parameters = new NavigationParameters()
                {
                    { "EditData", editData }
                };
                await NavigationService.NavigateAsync("EntryPopupPage", parameters);
            });
            
        #endregion

        #region Methods
        
        /// <summary>
        /// Always holds the what and how entries, plus a frequency entry only when a frequency with
        /// a non-empty answer is chosen. These question texts must match those OnNavigatedTo
        /// searches for when editing.
        /// </summary>
        private List<UserGoalDetailType> CreateGoalData(string responseHowAnswer)
        {
            var goal = new List<UserGoalDetailType>
            {
                new UserGoalDetailType()
                {
                    Question = "What do you want to do?",
                    Response = SelectedAvailableGoalType.Title
                },
                new UserGoalDetailType()
                {
                    Question = "How do you want to do it?",
                    Response = responseHowAnswer
                }
            };

            if (SelectedFrequency != null && !string.IsNullOrEmpty(SelectedFrequency.Answer))
            {
                goal.Add(new UserGoalDetailType()
                {
                    Question = "How often do you want do to it?",
                    Response = SelectedFrequency.Answer
                });
            }

            return goal;
        }


        /// <summary>
        /// Returns true, after showing an error alert, only when the goal type title, the how
        /// response and the frequency answer are all empty. Any one filled value lets the save
        /// continue.
        /// </summary>
        private async Task<bool> ValidateQuestionAndAnswers(string responseHowAnswer)
        {
            if (string.IsNullOrEmpty(SelectedAvailableGoalType.Title) && string.IsNullOrEmpty(responseHowAnswer)&& string.IsNullOrEmpty(SelectedFrequency.Answer))
            {
                await _dialogService.DisplayAlertAsync("Error", "Please select all the options", "OK");
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null behaviour leaves the current Behaviour unchanged.
        /// </summary>
        private void SetBehaviour(EBehaviour? eBehaviour)
        {
            if (eBehaviour != null)
            {
                Behaviour = (EBehaviour) eBehaviour;
            }
        }
        #endregion

        #region Data Bindings

        public Goal SelectedGoal { get; set; }

        /// <summary>
        /// When false, choosing the "Other" answer does not open the entry popup.
        /// </summary>
        public bool IsEnablePopup { get; set; }

        public AvailableGoalType SelectedAvailableGoalType
        {
            get { return _selectedAvailableGoalType; }
            // Changing the goal type hides every dependent field, then shows only those the new
            // type asks about. The how question, matched case-insensitively, is needed for
            // anything to show; the frequency list appears only if the type also has a frequency
            // question. Save stays disabled until an answer is chosen again.
            set
            {
                SetProperty(ref _selectedAvailableGoalType, value);
                IsAnswerVisible = false;
                IsFrequencyVisible = false;
                IsOtherVisible = false;
                if (value == null) return;
                var answerQuestion = _selectedAvailableGoalType.Questions.FirstOrDefault(q => q.Question.Equals("How do you want to do it?", StringComparison.OrdinalIgnoreCase));
                var frequency = _selectedAvailableGoalType.Questions.FirstOrDefault(q => q.Question.Equals("How often do you want do to it?", StringComparison.InvariantCultureIgnoreCase));
                if (answerQuestion == null) return;
                IsAnswerVisible = true;
                AnswerOptions = new ObservableCollection<AvailableGoalQuestionAnswerType>(answerQuestion.Answers);
                IsSaveButtonEnable = false;
                if (frequency != null)
                {
                    AnswerFrequency = new ObservableCollection<AvailableGoalQuestionAnswerType>(frequency.Answers);
                    IsFrequencyVisible = true;
                }
            }
        }

        /// <summary>
        /// Save is allowed only once the type, answer and frequency are all chosen.
        /// </summary>
        private bool IsValid()
        {
            return (SelectedAvailableGoalType != null && SelectedAnswer != null && SelectedFrequency != null);
        }

        public AvailableGoalQuestionAnswerType SelectedAnswer
        {
            get { return _selectedAnswer; }
            set
            {
                SetProperty(ref _selectedAnswer, value);
                if (value == null) return;
                
                // With no frequency list loaded, an answer alone enables saving, since IsValid
                // would otherwise wait for a frequency.
                if (AnswerFrequency == null) IsSaveButtonEnable = true;
                EnableSaveButton();
                
                // Choosing "Other" opens the free-text popup when the popup is enabled. Any other
                // answer clears the free text so it no longer overrides the picked answer on save.
                if (_selectedAnswer.Answer.Equals("Other") && IsEnablePopup)
                {
                    ShowOtherTextPopupCommand.Execute(null);
                }
                else
                {
                    OtherText = "";
                }
            }
        }

        /// <summary>
        /// Only ever switches save on; it is switched off when a new goal type is picked.
        /// </summary>
        private void EnableSaveButton()
        {
            if (IsValid())
            {
                IsSaveButtonEnable = true;
            }
        }

        public AvailableGoalQuestionAnswerType SelectedFrequency
        {
            get { return _selectedFrequency; }
            set
            {
                SetProperty(ref _selectedFrequency, value);
                EnableSaveButton();
            }
        }

        public string OtherText
        {
            get { return _otherText; }
            set
            {
                SetProperty(ref _otherText, value);
                // Visibility is only turned on here; clearing the text does not hide the field,
                // while selecting a new goal type does.
                if (!string.IsNullOrEmpty(value))
                {
                    IsOtherVisible = true;
                }
            }
        }

        public bool IsEdit
        {
            get { return _isEdit; }
            set { SetProperty(ref _isEdit, value); }
        }

        public bool IsSaveButtonEnable
        {
            get { return _isSaveButtonEnable; }
            set { SetProperty(ref _isSaveButtonEnable, value); }
        }

        public bool IsAnswerVisible
        {
            get { return _isAnswerVisible; }
            set { SetProperty(ref _isAnswerVisible, value); }
        }

        public bool IsFrequencyVisible
        {
            get { return _isFrequencyVisible; }
            set { SetProperty(ref _isFrequencyVisible, value); }
        }

        public bool IsOtherVisible
        {
            get { return _isOtherVisible; }
            set { SetProperty(ref _isOtherVisible, value); }
        }

        public ObservableCollection<AvailableGoalQuestionAnswerType> AnswerOptions
        {
            get { return _answerOptions; }
            set { SetProperty(ref _answerOptions, value); }
        }

        public ObservableCollection<AvailableGoalQuestionAnswerType> AnswerFrequency
        {
            get { return _answerFrequency; }
            set { SetProperty(ref _answerFrequency, value); }
        }

        public ObservableCollection<AvailableGoalType> AvailableGoalTypes
        {
            get { return _availableGoalTypes; }
            set { SetProperty(ref _availableGoalTypes, value); }
        }

        public EBehaviour Behaviour
        {
            get { return _behaviour; }
            set { SetProperty(ref _behaviour, value); }
        }

        public ObservableCollection<GoalActionGroup> GoalActions
        {
            get { return _goalActions; }
            set { SetProperty(ref _goalActions, value); }
        }

        public ObservableCollection<GoalType> BehaviourItems
        {
            get => _behaviourItems;
            set => SetProperty(ref _behaviourItems, value);
        }
        
        #endregion
    }
}
