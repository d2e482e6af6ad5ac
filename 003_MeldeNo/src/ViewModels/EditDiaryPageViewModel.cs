/*
 * Backs a page for editing one day's diary, held as Diary entries that each pair a behaviour type
 * with a nullable numeric value. The entries arrive from a stored DiaryEditData object, read on a
 * background task started by the constructor, or from navigation parameters in OnNavigatingTo.
 * Both routes go through SetCurrentDiary, which binds one entry per behaviour type and then
 * derives the feeling icon, the sleep times and the yes/no button state. The plus, minus, yes and
 * no commands take a property name as their parameter, find that Diary by reflection and change
 * its Value in type-specific steps. SaveCommand collects every Diary-typed property that has a
 * value and sends them to the diary service for SelectedDate.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Extensions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;
using System.Linq;
using Microsoft.AppCenter.Analytics;

namespace MeldeNo.ViewModels
{
    public class EditDiaryPageViewModel : AppBasePageViewModel, INavigationAware
    {
        private readonly INavigationService _navigationService;
        private readonly IDiaryService _diaryService;

        private readonly IStorageService _storageService;

        /// <summary>
        /// Enabled only for a non-null Diary (see CanShowInfo); runs ShowInfo, which opens the info
        /// popup for that entry's behaviour type.
        /// </summary>
        public DelegateCommand<Diary> ShowInfoCommand{ get; private set; }


        /// <summary>
        /// Date passed with the inputs on save; it comes from DiaryEditData, either from storage or
        /// from navigation parameters.
        /// </summary>
        private DateTime SelectedDate;
        private Profile _profile;
        public Profile Profile
        {
            get => _profile;
            set { SetProperty(ref _profile, value); }
        }
        List<BehaviourInfo> _behaviourTypeInfo;
        public List<BehaviourInfo> BehaviourTypeInfo
        {
            get => _behaviourTypeInfo;
            set { SetProperty(ref _behaviourTypeInfo, value); }
        }
        private string _drinksQuestion;
        public string DrinksQuestion
        {
            get => _drinksQuestion;
            set { SetProperty(ref _drinksQuestion, value); ; }
        }

        private string _smokeQuestion;
        public string SmokeQuestion
        {
            get => _smokeQuestion;
            set { SetProperty(ref _smokeQuestion, value); }
        }


        private Diary _selectedFeeling;
        public Diary SelectedFeeling
        {
            get => _selectedFeeling;
            set { SetProperty(ref _selectedFeeling, value); }
        }

        private Diary _sleepStartTime;
        public Diary SleepStartTime
        {
            get => _sleepStartTime;
            set { SetProperty(ref _sleepStartTime, value); }
        }

        private Diary _sleepEndTime;
        public Diary SleepEndTime
        {
            get => _sleepEndTime;
            set { SetProperty(ref _sleepEndTime, value); }
        }

        /// <summary>
        /// Sleep start as a time of day; the setter mirrors it into SleepStartTime.Value as seconds
        /// since midnight, e.g. 22:30 becomes 81000.
        /// </summary>
        private TimeSpan _selectedStartTime;
        public TimeSpan SelectedStartTime
        {
            get => _selectedStartTime;
            set
            {
                // SleepStartTime must already be assigned before this setter runs, which is why
                // SetCurrentDiary binds the entries before calling SetSleepingTime.
                SetProperty(ref _selectedStartTime, value);
                SleepStartTime.Value = _selectedStartTime.TotalSeconds;
            }
        }

        /// <summary>
        /// Sleep end as a time of day, mirrored into SleepEndTime.Value in seconds; 08:00 becomes
        /// 28800.
        /// </summary>
        private TimeSpan _selectedEndTime;
        public TimeSpan SelectedEndTime
        {
            get => _selectedEndTime;
            set
            {
                SetProperty(ref _selectedEndTime, value);
                SleepEndTime.Value = _selectedEndTime.TotalSeconds;
            }
        }

        

        /// <summary>
        /// True once the drinks entry holds a value above zero, as set by
        /// ShowHideYesNoButtonsForDrinksItems.
        /// </summary>
        private bool _hasDrinks;
        public bool HasDrinks
        {
            get => _hasDrinks;
            set { SetProperty(ref _hasDrinks, value); }
        }

        /// <summary>
        /// True while the drinks entry has no value, so the page asks yes/no before it offers a
        /// count.
        /// </summary>
        private bool _showYesNoDrinksButtons;
        public bool ShowYesNoDrinksButtons
        {
            get => _showYesNoDrinksButtons;
            set { SetProperty(ref _showYesNoDrinksButtons, value); }
        }


        private bool _hasSmoked;
        public bool HasSmoked
        {
            get => _hasSmoked;
            set { SetProperty(ref _hasSmoked, value); }
        }

        private bool _showYesNoSmokeButtons;
        public bool ShowYesNoSmokeButtons
        {
            get => _showYesNoSmokeButtons;
            set { SetProperty(ref _showYesNoSmokeButtons, value); }
        }

        /// <summary>
        /// Emoticon shown for the day's feeling; it starts as the placeholder with id 0 and is
        /// replaced by SetFeeling or by a CurrentFeeling navigation parameter.
        /// </summary>
        private Feeling _feeling;

        public Feeling Feeling
        {
            get => _feeling;
            set { SetProperty(ref _feeling, value);
                
                }
        }


        #region Get updated Values

        /// <summary>
        /// Each of these properties holds the entry of the matching behaviour type from the current
        /// diary list. It is null when the list has no such entry, and SaveCommand finds them all
        /// by reflection.
        /// </summary>
        private Diary _stepsItem;
        public Diary StepsItem {
            get => _stepsItem;
            set
            {
                SetProperty(ref _stepsItem, value);
            }
        }



        private Diary _exerciseMinutesItem;
        public Diary ExerciseMinutesItem
        {
            get => _exerciseMinutesItem;
            set
            {
                SetProperty(ref _exerciseMinutesItem, value);
            }
        }

        


        private Diary _sugaryDrinksItem;
        public Diary SugaryDrinksItem
        {
            get => _sugaryDrinksItem;
            set
            {
                SetProperty(ref _sugaryDrinksItem, value);
            }
        }



        private Diary _sometimeFoodItem;
        public Diary SometimeFoodItem
        {
            get => _sometimeFoodItem;
            set
            {
                SetProperty(ref _sometimeFoodItem, value);
            }
        }



        private Diary _vegItem;
        public Diary VegItem
        {
            get => _vegItem;
            set
            {
                SetProperty(ref _vegItem, value);
            }
        }

        private Diary _fruitItem;
        public Diary FruitItem
        {
            get => _fruitItem;
            set
            {
                SetProperty(ref _fruitItem, value);
            }
        }


        private Diary _sleepItem;
        public Diary SleepItem
        {
            get => _sleepItem;
            set
            {
                SetProperty(ref _sleepItem, value);
            }
        }



        private Diary _screenTimeItem;
        public Diary ScreenTimeItem
        {
            get => _screenTimeItem;
            set
            {
                SetProperty(ref _screenTimeItem, value);
            }
        }


        private Diary _drinksItem;
        public Diary DrinksItem
        {
            get => _drinksItem;

            set
            {
                SetProperty(ref _drinksItem, value);
            }
        }



        private Diary _smokingItem;
        public Diary SmokingItem
        {
            get => _smokingItem;
            set
            {
                SetProperty(ref _smokingItem, value);
            }
        }

        private Diary _feelingItem;
        public Diary FeelingItem
        {
            get => _feelingItem;
            set
            {
                SetProperty(ref _feelingItem, value);
            }
        }
        public string FromPage { get; private set; }


        #endregion


        /// <summary>
        /// The constructor sets the fixed texts and the feeling placeholder, then starts loading
        /// the stored diary.
        /// </summary>
        public EditDiaryPageViewModel(
            INavigationService navigationService, IDiaryService diaryService, IStorageService storageService) : base(navigationService)
        {
            Title = "Diary";
            _diaryService = diaryService;
            _navigationService = navigationService;
            _storageService = storageService;
            Feeling = new Feeling(0, "ic_emoticon_placeholder.png");
            // A standalone entry that is not taken from the diary list. Its Value is not set here,
            // and a null Value fails SaveCommand's greater-than-minus-one test, so it is only sent
            // once something gives it a value.
            FeelingItem = new Diary()
            {
                Behaviour = EBehaviour.Feeling,
                BehaviourType = EBehaviourType.Feeling
            };
            BehaviourTypeInfo = Constants.BehaviourTypeInfoItems();
            this.ShowInfoCommand = new DelegateCommand<Diary>(ShowInfo,CanShowInfo);
            DrinksQuestion = "Did you drink any alcohol today?";
            SmokeQuestion = "Did you smoke tobacco today?";

            // The load runs on a task that is not awaited, so the constructor returns before the
            // entries exist and bindings pick them up through property change notifications. If
            // OnNavigatingTo also receives DiaryEditData, whichever call to SetCurrentDiary runs
            // last decides the values.
            Task.Run(async () =>
            {
                // Reads the object stored under the "DiaryEditData" key, holding the profile, the
                // selected date and the day's entries.
                var diaryEditData = (DiaryEditData)await _storageService.Get<DiaryEditData>("DiaryEditData");

                this.Profile = diaryEditData.Profile;
                this.SelectedDate = diaryEditData.SelectedDate;
                SetCurrentDiary(diaryEditData.CurrentDiary);

            });
        }

        

        private bool CanShowInfo(Diary diary)
        {
            return diary.IsNotNull();
        }

        #region COMMANDS

        /// <summary>
        /// The parameter names a public Diary property, such as "StepsItem", and reflection fetches
        /// that entry. Nothing changes unless Value is above zero; a null Value also fails that
        /// test.
        /// </summary>
        public ICommand MinusCommand
        {
            get
            {
                return new Command((parameter) =>
                {
                    var property = this.GetType().GetProperty(parameter.ToString()).GetValue(this) as Diary;
                    if (property.IsNotNull())
                    {
                        if (property.Value > 0)
                        {
                            // Step sizes depend on the behaviour type: 500 for steps, 15 for
                            // activity and screen minutes, 1 by default, with half units for
                            // alcohol and cigarettes.
                            switch (property.BehaviourType)
                            {
                                case EBehaviourType.Steps:
                                    property.Value = property.Value - 500;
                                    break;
                                case EBehaviourType.ActivityMinutes:
                                    property.Value = property.Value - 15;
                                    break;
                                case EBehaviourType.ScreenTime:
                                    property.Value = property.Value - 15;
                                    break;
                                case EBehaviourType.AlcoholDrinks:
                                    // The half step is only used between 0 and 1, so a count of 2
                                    // goes 2 → 1 → 0.5 → 0.
                                    if (property.Value == 1)
                                    {
                                        property.Value = 0.5;
                                    }
                                    else if (property.Value == 0.5)
                                    {
                                        property.Value = 0;
                                    }
                                    else
                                    {
                                        property.Value = property.Value - 1;
                                    }
                                    break;
                                case EBehaviourType.Cigarettes:
                                    if (property.Value == 1)
                                    {
                                        property.Value = 0.5;
                                    }
                                    else if (property.Value == 0.5)
                                    {
                                        property.Value = 0;
                                    }
                                    else
                                    {
                                        property.Value = property.Value - 1;
                                    }
                                    break;
                                default:
                                    property.Value = property.Value - 1;
                                    break;
                            }
                        }
                    }
                });

            }

        }

        /// <summary>
        /// Mirrors MinusCommand. A missing entry does nothing, and a null Value is set to 0 and
        /// stops there, so the first tap records zero instead of adding a step.
        /// </summary>
        public ICommand PlusCommand
        {
            get
            {
                return new Command((parameter) =>
                {
                    var property = this.GetType().GetProperty(parameter.ToString()).GetValue(this) as Diary;

                    if (property.IsNotNull())
                    {
                        if (!property.Value.HasValue)
                        {
                            property.Value = 0;
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    switch (property.BehaviourType)
                    {
                        case EBehaviourType.Steps:
                            property.Value = property.Value + 500;
                            break;
                        case EBehaviourType.ActivityMinutes:

                            property.Value = property.Value + 15;
                            break;
                        case EBehaviourType.ScreenTime:
                            property.Value = property.Value + 15;
                            break;
                        // Going up, 0 → 0.5 → 1 → 2; values of 1 and above rise by whole units.
                        case EBehaviourType.AlcoholDrinks:
                            if (property.Value == 0)
                            {
                                property.Value = 0.5;
                            }
                            else if (property.Value == 0.5)
                            {
                                property.Value = 1;
                            }
                            else
                            {
                                property.Value = property.Value + 1;
                            }
                            break;
                        case EBehaviourType.Cigarettes:
                            if (property.Value == 0)
                            {
                                property.Value = 0.5;
                            }
                            else if (property.Value == 0.5)
                            {
                                property.Value = 1;
                            }
                            else
                            {
                                property.Value = property.Value + 1;
                            }
                            break;
                        default:
                            property.Value = property.Value + 1;
                            break;
                    }

                });

            }

        }

        /// <summary>
        /// Answering yes starts the count at 0.5 and switches the question to "How many?". Because
        /// 0.5 is above zero, the show/hide helper then sets HasDrinks or HasSmoked and hides the
        /// yes/no buttons.
        /// </summary>
        public ICommand YesCommand
        {
            get
            {
                return new Command((parameter) =>
                {
                    var diary = this.GetType().GetProperty(parameter.ToString()).GetValue(this) as Diary;

                    // The parameter's behaviour type picks the branch, but the change is made on
                    // DrinksItem or SmokingItem directly.
                    if (diary.BehaviourType == EBehaviourType.AlcoholDrinks)
                    {
                        this.DrinksQuestion = "How many?";
                        this.DrinksItem.Value = 0.5;
                        // Raising DrinksItem makes bindings re-read the entry whose Value was
                        // changed in place; the property still refers to the same object.
                        this.RaisePropertyChanged("DrinksItem");
                        this.RaisePropertyChanged("DrinksQuestion");
                        ShowHideYesNoButtonsForDrinksItems();
                    }
                    if (diary.BehaviourType == EBehaviourType.Cigarettes)
                    {
                        this.SmokeQuestion = "How many?";
                        this.SmokingItem.Value = 0.5;
                        this.RaisePropertyChanged("SmokingItem");
                        this.RaisePropertyChanged("SmokeQuestion");
                        ShowHideYesNoButtonsForSmokingItems();
                    }

                });

            }


        }

        /// <summary>
        /// Answering no records 0 instead of leaving the value null, so the entry is still sent on
        /// save. The helper then hides the yes/no buttons with the flag false.
        /// </summary>
        public ICommand NoCommand
        {
            get
            {
                return new Command((parameter) =>
                {
                    var diary = this.GetType().GetProperty(parameter.ToString()).GetValue(this) as Diary;
                    if (diary.BehaviourType == EBehaviourType.AlcoholDrinks)
                    {
                        this.DrinksItem.Value = 0;
                        ShowHideYesNoButtonsForDrinksItems();
                    }
                    if (diary.BehaviourType == EBehaviourType.Cigarettes)
                    {
                        this.SmokingItem.Value = 0;
                        ShowHideYesNoButtonsForSmokingItems();
                    }
                });

            }
        }

        /// <summary>
        /// Looks up the info record for the entry's behaviour type (null if none matches) and opens
        /// the popup with it and the profile.
        /// </summary>
        public async void ShowInfo(Diary diary)
        {
            var behaviourInfo = BehaviourTypeInfo.FirstOrDefault(b => b.BehaviourType == diary.BehaviourType);
            NavigationParameters navParams = new NavigationParameters
            {
                { "BehaviourTypeInfo", behaviourInfo },
                { "Profile" , Profile}
            };
            await NavigationService.NavigateAsync("DiaryEditInfoPopupPage", navParams);

        }

        /// <summary>
        /// Walks every public property of the view model and keeps those whose current value is
        /// exactly a Diary. A null property makes GetType throw, and the empty catch below skips
        /// it, along with any getter that throws.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                 return new Command(async (parameter) =>
                {
                    List<UserDiaryInput> diaryInput = new List<UserDiaryInput>();
                    foreach (PropertyInfo prop in this.GetType().GetProperties())
                    {
                        try
                        {

                            if (prop.GetValue(this).GetType() != typeof(Diary))
                            {
                                continue;
                            }
                            var property = prop.GetValue(this) as Diary;
                            if (property.IsNotNull())
                            {
                                // A null Value fails this lifted comparison, so only answered
                                // entries are sent; 0 passes, so an explicit "no" is saved.
                                if (property.Value > -1)
                                {
                                    diaryInput.Add(new UserDiaryInput()
                                    {
                                        Behaviour = property.Behaviour,
                                        BehaviourType = property.BehaviourType,
                                        Value = (decimal?)property.Value

                                    });
                                }
                            }

                        }
                        catch
                        {
                            //skip the ones were this causes error like NavigationService
                        }
                    }

                    try
                    {
                        // The service saves the whole list for SelectedDate in one call.
                        await _diaryService.InsertTodaysDiariesAsync(diaryInput, SelectedDate);
                        
                        // Only the "redirect" parameter leaves the page; it hands the edited
                        // entries back under "UpdatedDiary". Without it, the page stays open after
                        // saving.
                        if(parameter?.ToString() == "redirect")
                        {
                            var diaryData = new List<Diary>
                            {
                                ExerciseMinutesItem,
                                StepsItem,
                                FruitItem,
                                VegItem,
                                SugaryDrinksItem,
                                SometimeFoodItem,
                                SleepItem,
                                ScreenTimeItem,
                                DrinksItem,
                                SmokingItem,
                                SleepStartTime,
                                SleepEndTime,
                                SelectedFeeling
                            };

                            NavigationParameters param = new NavigationParameters();
                            param.Add("UpdatedDiary", diaryData);
                            await _navigationService.GoBackAsync(param);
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
                    

            }
        }

        /// <summary>
        /// Goes back without parameters, so the edits are not saved.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    _navigationService.GetNavigationUriPath();

                    await _navigationService.GoBackAsync();
                    
                });

            }
        }

        /// <summary>
        /// Opens the feelings popup with the current Feeling; OnNavigatingTo reads a CurrentFeeling
        /// parameter when one arrives.
        /// </summary>
        public ICommand ShowFeelingPopup
        {
            get
            {
                return new Command(async () =>
                {

                    NavigationParameters navParams = new NavigationParameters
                    {
                        { "CurrentFeeling", Feeling }
                    };

                    await NavigationService.NavigateAsync("FeelingsPopupPage",navParams,useModalNavigation: false);

                });

            }
        }

        /// <summary>
        /// Returns the drinks row to the yes/no stage. Unlike MakeSmokingVisibleCommand, it leaves
        /// DrinksItem.Value unchanged, so any earlier count is still saved.
        /// </summary>
        public ICommand MakeDrinksVisibleCommand
        {
            get
            {
                return new Command(() =>
                {
                    this.HasDrinks = false;
                    this.ShowYesNoDrinksButtons = true;
                    this.RaisePropertyChanged("HasDrinks");
                    this.RaisePropertyChanged("ShowYesNoDrinksButtons");
                });

            }
        }


        /// <summary>
        /// Clears the smoking value to null, which SaveCommand then skips, and shows the yes/no
        /// buttons again.
        /// </summary>
        public ICommand MakeSmokingVisibleCommand
        {
            get
            {
                return new Command(() =>
                {
                    this.SmokingItem.Value = null;
                    this.HasSmoked = false;
                    this.ShowYesNoSmokeButtons = true;
                    this.RaisePropertyChanged("HasSmoked");
                    this.RaisePropertyChanged("ShowYesNoSmokeButtons");
                });

            }
        }

        #endregion


        /// <summary>
        /// Handles both a feeling chosen in the popup and the initial diary data; the event is
        /// tracked on every call.
        /// </summary>
        public override void OnNavigatingTo(INavigationParameters parameters)
        {

            if (parameters.ContainsKey("CurrentFeeling"))
            {
                Feeling = (Feeling)parameters["CurrentFeeling"];
                // The feeling's Id is stored as the entry's value; this needs SelectedFeeling to
                // be already bound.
                SelectedFeeling.Value = Feeling.Id;
            }
            if (parameters.ContainsKey("DiaryEditData"))
            {
                var diaryEditData = (DiaryEditData)parameters["DiaryEditData"];

                this.Profile = diaryEditData.Profile;
                this.SelectedDate = diaryEditData.SelectedDate;
                SetCurrentDiary(diaryEditData.CurrentDiary);
            }
            Analytics.TrackEvent("Edit diary clicked");
        }

        /// <summary>
        /// FirstOrDefault takes the first entry of each type, so duplicates after the first are
        /// ignored and a missing type leaves its property null.
        /// </summary>
        private void SetCurrentDiary(List<Diary> currentDiary)
        {
            ExerciseMinutesItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.ActivityMinutes);
            StepsItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Steps);
            FruitItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Fruits);
            VegItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Vegetables);
            SugaryDrinksItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SugaryDrinks);
            SometimeFoodItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SometimesFoods);
            SleepItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SleepTime);
            ScreenTimeItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.ScreenTime);
            DrinksItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.AlcoholDrinks);
            SmokingItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Cigarettes);
            SleepStartTime = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.StartSleeping);
            SleepEndTime = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.EndSleeping);
            SelectedFeeling = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Feeling);
            // A label of "-" marks an unanswered entry; any other label means a count exists, so
            // the question changes to "How many?".
            if (!DrinksItem.LabelValue.Equals("-"))
            {
                DrinksQuestion = "How many?";
            }

            if (!SmokingItem.LabelValue.Equals("-"))
            {
                SmokeQuestion = "How many?";
            }
            // The derived state is set last because it reads the entries bound above.
            SetFeeling();
            SetSleepingTime();
            ShowHideYesNoButtonsForSmokingItems();
            ShowHideYesNoButtonsForDrinksItems();
        }
        /// <summary>
        /// Matches the stored value to a feeling by Id after truncating to int, e.g. 3.0 picks Id
        /// 3. With no entry or no value, the placeholder stays; a value with no matching Id gives
        /// null from FirstOrDefault.
        /// </summary>
        private void SetFeeling()
        {
            var feelingList = Constants.FeelingsItems();
            if (SelectedFeeling != null)
            {
                if (SelectedFeeling.Value.HasValue)
                    Feeling = feelingList.FirstOrDefault(f => SelectedFeeling != null && f.Id == (int)SelectedFeeling.Value.Value);
            }
        }
        /// <summary>
        /// Converts stored seconds back to times of day, e.g. 81000 gives 22:30, and the int cast
        /// drops any fraction. The defaults go through the setters, so 22:00 (79200) and 08:00
        /// (28800) are written into the entries and saved.
        /// </summary>
        private void SetSleepingTime()
        {

            // Zero or no value is treated as "not recorded", so a stored midnight start also falls
            // back to the 22:00 default.
            if ((SleepStartTime.Value ?? 0.0) != 0.0)
            {
                SelectedStartTime = new TimeSpan(0, 0, (int)SleepStartTime.Value);
                this.RaisePropertyChanged("SelectedStartTime");
            }
            else
            {
                SelectedStartTime = new TimeSpan(22, 0, 0);
            }

            if ((SleepEndTime.Value ?? 0.0) != 0.0)
            {
                SelectedEndTime = new TimeSpan(0, 0, (int)SleepEndTime.Value);
                this.RaisePropertyChanged("SelectedEndTime");
            }
            else
            {
                SelectedEndTime = new TimeSpan(8, 0, 0);
            }
        }
        /// <summary>
        /// Covers three states: a value above zero sets HasSmoked and hides the buttons, zero
        /// clears HasSmoked and hides them, and null shows the buttons while leaving HasSmoked as
        /// it was. With no entry, only the final notification is raised.
        /// </summary>
        private void ShowHideYesNoButtonsForSmokingItems()
        {
            if (this.SmokingItem != null)
            {
                if (this.SmokingItem.Value > 0.0)
                {
                    this.HasSmoked = true;
                    this.ShowYesNoSmokeButtons = false;
                    this.RaisePropertyChanged("HasSmoked");
                }
            }
            if (this.SmokingItem != null)
            {
                if (this.SmokingItem.Value == 0.0)
                {
                    this.HasSmoked = false;
                    this.ShowYesNoSmokeButtons = false;
                    this.RaisePropertyChanged("HasSmoked");
                }
            }
            if (this.SmokingItem != null)
            {
                if (this.SmokingItem.Value == null)
                {
                    this.ShowYesNoSmokeButtons = true;
                }
            }
            this.RaisePropertyChanged("ShowYesNoSmokeButtons");
        }
        /// <summary>
        /// Same three-state rule as the smoking helper, applied to DrinksItem, HasDrinks and
        /// ShowYesNoDrinksButtons.
        /// </summary>
        private void ShowHideYesNoButtonsForDrinksItems()
        {
            if (this.DrinksItem != null)
            {
                if (this.DrinksItem.Value > 0.0)
                {
                    this.HasDrinks = true;
                    this.ShowYesNoDrinksButtons = false;
                    this.RaisePropertyChanged("HasDrinks");
                }
            }
            if (this.DrinksItem != null)
            {
                if (this.DrinksItem.Value == 0.0)
                {
                    this.HasDrinks = false;
                    this.ShowYesNoDrinksButtons = false;
                    this.RaisePropertyChanged("HasDrinks");
                }
            }
            if (this.DrinksItem != null)
            {
                if (this.DrinksItem.Value == null)
                {
                    this.ShowYesNoDrinksButtons = true;
                }
            }
            this.RaisePropertyChanged("ShowYesNoDrinksButtons");
        }
    }
}
