/*
 * Backs the diary tab: it holds one Diary per behaviour type for a single selected day, fetches
 * that day's entries from the diary service, and derives display text and a four-star diet rating
 * from them. Setting SelectedDate starts a background reload, but LoadDiaries does nothing until
 * IsActive is true, so the first real load comes from RaiseIsActiveChanged, which also fetches the
 * profile, checks the booster flag and, when it is set, migrates legacy bookmarks and shows a
 * one-time intro popup. Each load resets the items to empty defaults, maps the server entries over
 * them and saves a DiaryEditData snapshot under the "DiaryEditData" key. The same snapshot is kept
 * in SavedDiaryEditData, whose CurrentDiary must be set before the edit-page command navigates,
 * while the other commands open info, avatar, module and diet pages with navigation parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Content.ZALRANEX.Services.Mutations.Bookmarks;
using MeldeNo.Content.ZALRANEX.Services.Queries.Bookmarks;
using MeldeNo.Exceptions;
using MeldeNo.Extensions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Prism;
using MeldeNo.ViewModels;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    /// <summary>
    /// IActiveAware lets IsActive be set from outside; loading the profile, the diaries and the
    /// booster state all hangs off that flag turning true.
    /// </summary>
    public class DiaryPageViewModel : AppBasePageViewModel, IActiveAware
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        private readonly IDiaryService _diaryService;
        private readonly IUserService _userService;
        private readonly IBookmarkMutation _bookmarkMutation;
        private readonly IGetUserBookmarks _bookmarkQuery;
        private readonly IAuthService _authService;
        private readonly IStorageService _storageService;
        public bool IsUpdate;
        /// <summary>
        /// True while ShowAvatarCommand's navigation is being awaited; CanShowAvatar reports the
        /// opposite.
        /// </summary>
        private bool processingShowAvatar;

        #region Initialization and View Bindings

        // Constructor
        public DiaryPageViewModel(INavigationService navigationService,
                                  IPageDialogService dialogService,
                                  IDiaryService diaryService,
                                  IStorageService storageService,
                                  IUserService userService,
                                  IAuthService authService) : base(navigationService)
        {
            Title = "TalmeTix";
            IsUpdate = false;
            HasBooster = false;

            _navigationService = navigationService;
            _dialogService = dialogService;
            _diaryService = diaryService;
            _userService = userService;
            _authService = authService;
            // The bookmark mutation and query are created here directly rather than passed in, so
            // they cannot be replaced through the constructor.
            _bookmarkMutation = new BookmarkMutation();
            _bookmarkQuery = new GetUserBookmarks();
            // _storageService has to be assigned before SelectedDate is set below, because the
            // SelectedDate setter starts a task that reads and writes through it.
            _storageService = storageService;

            // Gives every item property an empty placeholder, so bindings and later reads such as
            // DrinksItem.LabelValue have an object before any data arrives.
            LoadDefaultDiaries();
            QuoteItems = SampleData.Quotes().ShuffleList();

            // Per-behaviour info entries that ShowInfo searches by Behaviour.
            BehaviourInfo = Constants.DiaryInfoItems();

            int offset = 0;
            int days = 1;

            // Builds each calendar day from one year ago up to today, inclusive: the subtraction
            // gives the day gap between the two dates and the extra 1 adds today, so a 365-day gap
            // yields 366 dates with today last.
            DiaryDate = Enumerable.Range(offset, days + DateTime.Now.Date.Subtract(DateTime.Now.Date.AddYears(-1)).Days)
                            .Select(idx => DateTime.Now.Date.AddYears(-1).AddDays(idx)).ToList();

            // Starts on today, the last entry in the list, which is why the right arrow begins
            // inactive. This assignment also runs the setter's background reload, which returns
            // early because IsActive is still false.
            SelectedDate = DateTime.Now.Date;

            BoosterCommand = new DelegateCommand(ShowBoosterContent);
            ShowInfoCommand = new DelegateCommand<Diary>(ShowInfo, CanShowInfo);

            // ObservesProperty re-queries both can-execute methods whenever SelectedDate changes,
            // and those methods also swap the arrow images, so the icons follow the date without
            // further code.
            NextDateCommand = new DelegateCommand(GoToNextDate, CanGoToNextDate).ObservesProperty(() => SelectedDate);
            PreviousDateCommand = new DelegateCommand(GoToPreviousDate, CanGoToPreviousDate).ObservesProperty(() => SelectedDate);

            RightImageSource = "ic_right_inactive.png";
            LeftImageSource = "ic_left_active.png";
            SavedDiaryEditData = new DiaryEditData();

            // The diet star stays empty until LoadFoodItemRating finds all four food items full.
            DietStarImage = EStarImage.Empty.GetDescription();

            // analytics event application opened
            Analytics.TrackEvent("App opened");

            // reload profile
            MessagingCenter.Subscribe<AvatarPageViewModel, Profile>(this, "ReloadProfile", (sender, data) =>
            {
                // Another view model can publish an updated Profile under "ReloadProfile"; the
                // explicit notification below refreshes bindings even when SetProperty sees the
                // same instance and raises nothing.
                Profile = data;
                RaisePropertyChanged(nameof(Profile));
            });
        }
        

        /// <summary>
        /// Removes the stored module list and the content-page entries under the keys below, so the
        /// next read of any of these keys finds nothing stored.
        /// </summary>
        private void ResetLocalModules()
        {
            _storageService.Remove("MODULES");
            _storageService.Remove("CONTENT_PAGES_OF-7");
            _storageService.Remove("CONTENT_PAGES_OF-13");
            _storageService.Remove("CONTENT_PAGES_OF-16");
            _storageService.Remove("CONTENT_PAGES_OF-17");
            _storageService.Remove("CONTENT_PAGES_OF-20");
            _storageService.Remove("CONTENT_PAGES_OF-22");
            _storageService.Remove("CONTENT_PAGES_OF-64");
        }

        /// <summary>
        /// Depends on CanGoToNextDate, which disables NextDateCommand on the last entry, to keep
        /// the incremented index inside the list.
        /// </summary>
        public void GoToNextDate()
        {
            int currentDateIndex = DiaryDate.IndexOf(SelectedDate);
            SelectedDate = DiaryDate[++currentDateIndex];
        }

        /// <summary>
        /// Stays on the first entry when already there; IndexOf gives -1 for a date not in the
        /// list, which also leaves the selection unchanged.
        /// </summary>
        public void GoToPreviousDate()
        {
            int currentDateIndex = DiaryDate.IndexOf(SelectedDate);
            if (currentDateIndex > 0)
                SelectedDate = DiaryDate[--currentDateIndex];
        }

        /// <summary>
        /// Besides answering can-execute, it sets the right arrow image. With 366 dates and today
        /// selected, the index is 365, equal to Count - 1, so it returns false and the icon goes
        /// inactive. A date missing from the list gives index -1, which passes the bound and counts
        /// as navigable.
        /// </summary>
        private bool CanGoToNextDate()
        {
            int currentDateIndex = DiaryDate.IndexOf(SelectedDate);
            bool boolToReturn = DiaryDate.Count > 1 && currentDateIndex < DiaryDate.Count - 1;

            if (boolToReturn)
            {
                RightImageSource = "ic_right_active.png";
                return boolToReturn;
            }
            else
            {
                RightImageSource = "ic_right_inactive.png";
                return boolToReturn;
            }
        }

        /// <summary>
        /// Mirror of CanGoToNextDate for the left arrow: index 0, the date a year back, returns
        /// false and shows the inactive icon, and so does a missing date at index -1.
        /// </summary>
        private bool CanGoToPreviousDate()
        {
            int currentDateIndex = DiaryDate.IndexOf(SelectedDate);
            bool boolToReturn = DiaryDate.Count > 1 && currentDateIndex > 0;
            if (boolToReturn)
            {
                LeftImageSource = "ic_left_active.png";
                return boolToReturn;
            }
            else
            {
                LeftImageSource = "ic_left_inactive.png";
                return boolToReturn;
            }
        }

        /// <summary>
        /// Handles three entry routes. A SelectedBookmark parameter is forwarded unchanged to
        /// ModulesDashboardPage, and that navigation is not awaited. PushDORRARIOPlus opens the
        /// same dashboard through ShowEvlafenContent. A selectedTab of "DiaryPage" opens the edit
        /// page only when neither of the other two keys is present, so the bookmark and push routes
        /// never also open it.
        /// </summary>
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("SelectedBookmark"))
            {
                Bookmark bookmark = (Bookmark) parameters["SelectedBookmark"];

                NavigationParameters navigationParameters = new NavigationParameters
                {
                    {"SelectedBookmark", bookmark}
                };

                _navigationService.NavigateAsync("ModulesDashboardPage", navigationParameters);
            }

            if (parameters.ContainsKey("PushDORRARIOPlus"))
            {
                ShowEvlafenContent.Execute(null);
            }

            if (parameters.ContainsKey("selectedTab") && !parameters.ContainsKey("PushDORRARIOPlus") && !parameters.ContainsKey("SelectedBookmark"))
            {
                // The edit command itself still does nothing until SavedDiaryEditData.CurrentDiary
                // has been filled.
                if ((string) parameters["selectedTab"] == "DiaryPage")
                    ShowEditDiaryPage.Execute(null);
            }
        }

        /// <summary>
        /// Resets the four diet stars; LoadFoodItemRating depends on this having run, because for
        /// one to three full items it sets only the leading stars.
        /// </summary>
        private void ClearFoodStarsRating()
        {
            FirstStar = SecondStar = ThirdStar = FourthStar = EStarImage.Empty.GetDescription();
        }

        /// <summary>
        /// Fetches only the selected day, passing the same date as both start and end. It returns
        /// at once while inactive, so the constructor's SelectedDate assignment fetches nothing.
        /// </summary>
        private async Task LoadDiaries()
        {
            if (!IsActive)
                return;

            IsBusy = true;
            Analytics.TrackEvent("Diary page clicked");
            try
            {
                var diaries = await _diaryService.GetDiariesAsync(SelectedDate.Date, SelectedDate.Date);
                // A null result keeps whatever items and stars were already showing.
                if (diaries == null)
                {
                    IsBusy = false;
                    return;
                }

                // Defaults come back first, so a behaviour missing from this day's response shows
                // empty instead of keeping the previous day's value; MapDiaryData overwrites only
                // the types it finds.
                LoadDefaultDiaries();
                MapDiaryData(diaries);
                await SetCurrentDiaryDataAsync();

                // Stars are cleared before counting, so a lower count than last time leaves no
                // stale full stars.
                ClearFoodStarsRating();
                LoadFoodItemRating();
                IsBusy = false;
            }
            catch(TalmeTixException ex)
            {
                // Both handlers record the error and clear IsBusy, leaving the items in whatever
                // state the failed step reached.
                Crashes.TrackError(ex);
                IsBusy = false;
            }
            catch(Exception e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
            }
        }

        /// <summary>
        /// The list has a fixed order over the thirteen item properties; the snapshot in
        /// SavedDiaryEditData and in storage under "DiaryEditData" pairs it with the date it
        /// belongs to.
        /// </summary>
        private async Task SetCurrentDiaryDataAsync()
        {
            CurrentDiary = new List<Diary>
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
                Feeling
            };
            SavedDiaryEditData.CurrentDiary = CurrentDiary;
            SavedDiaryEditData.SelectedDate = SelectedDate;
            await _storageService.SaveAsyncAsJson("DiaryEditData", SavedDiaryEditData);
        }

        /// <summary>
        /// Works in the reverse direction from MapDiaryData: it takes Diary objects and assigns
        /// each property from the first one of its type. Unlike MapDiaryData, a type absent from
        /// the list sets its property to null instead of keeping the current value.
        /// </summary>
        private void UpdateDiaryData(List<Diary> diaries)
        {
            ExerciseMinutesItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.ActivityMinutes);
            StepsItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Steps);
            FruitItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Fruits);
            VegItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Vegetables);
            SugaryDrinksItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SugaryDrinks);
            SometimeFoodItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SometimesFoods);
            SleepItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SleepTime);
            ScreenTimeItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.ScreenTime);
            DrinksItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.AlcoholDrinks);
            SmokingItem = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Cigarettes);
            SleepStartTime = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.StartSleeping);
            SleepEndTime = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.EndSleeping);
            Feeling = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Feeling);
        }

        /// <summary>
        /// Takes the first entry of each behaviour type, so any duplicates after it are ignored,
        /// and wraps it in a new Diary. A type absent from the response keeps the placeholder from
        /// LoadDefaultDiaries, which LoadDiaries restores just before this call.
        /// </summary>
        private void MapDiaryData(IReadOnlyCollection<UserDiaryType> diaries)
        {
            var exerciseMinutes = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.ActivityMinutes);
            var steps = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Steps);
            var fruit = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Fruits);
            var veg = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Vegetables);
            var sugaryDrinks = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SugaryDrinks);
            var sometimeFood = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SometimesFoods);
            var sleep = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SleepTime);
            var screenTime = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.ScreenTime);
            var drinks = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.AlcoholDrinks);
            var smoking = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Cigarettes);
            var sleepStartTime = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.StartSleeping);
            var sleepEndTime = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.EndSleeping);
            var feeling = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Feeling);

            if (exerciseMinutes != null)
                ExerciseMinutesItem = new Diary(exerciseMinutes);

            if (steps != null)
                StepsItem = new Diary(steps);

            if (fruit != null)
                FruitItem = new Diary(fruit);

            if (veg != null)
                VegItem = new Diary(veg);

            if (sugaryDrinks != null)
                SugaryDrinksItem = new Diary(sugaryDrinks);

            if (sometimeFood != null)
                SometimeFoodItem = new Diary(sometimeFood);

            if (screenTime != null)
                ScreenTimeItem = new Diary(screenTime);

            if (drinks != null)
                DrinksItem = new Diary(drinks);

            if (smoking != null)
                SmokingItem = new Diary(smoking);

            if (sleep != null)
                SleepItem = new Diary(sleep);

            if (sleepStartTime != null)
                SleepStartTime = new Diary(sleepStartTime);

            if (sleepEndTime != null)
                SleepEndTime = new Diary(sleepEndTime);

            if (feeling != null)
                Feeling = new Diary(feeling);

            //DrinksText
            if (DrinksItem.LabelValue.Equals("None"))
                DrinksText = "Alcohol-free";
            else if (DrinksItem.LabelValue.Equals("A sip"))
                DrinksText = "Just a sip";
            else
                DrinksText = DrinksItem.LabelValue;

            //SmokeText
            if (SmokingItem.LabelValue.Equals("None"))
                SmokeText = "Smoke-free";
            else if (SmokingItem.LabelValue.Equals("A puff"))
                SmokeText = "Just a puff";
            else
                SmokeText = SmokingItem.LabelValue;
            // The text rules above turn "None" into "Alcohol-free" or "Smoke-free" and "A sip" or
            // "A puff" into a "Just a ..." phrase, passing any other label through. These two
            // raises notify even when the text is unchanged, which the setters alone would skip.
            RaisePropertyChanged(nameof(SmokeText));
            RaisePropertyChanged(nameof(DrinksText));
        }

        /// <summary>
        /// Each placeholder carries its Behaviour and BehaviourType; only the sleep start and end
        /// times get an explicit Value of zero.
        /// </summary>
        private void LoadDefaultDiaries()
        {
            ExerciseMinutesItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Exercise, BehaviourType = EBehaviourType.ActivityMinutes});
            StepsItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Exercise, BehaviourType = EBehaviourType.Steps});
            FruitItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Food, BehaviourType = EBehaviourType.Fruits});
            VegItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Food, BehaviourType = EBehaviourType.Vegetables});
            SugaryDrinksItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Food, BehaviourType = EBehaviourType.SugaryDrinks});
            SometimeFoodItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Food, BehaviourType = EBehaviourType.SometimesFoods});
            SleepItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Sleeping, BehaviourType = EBehaviourType.SleepTime});
            ScreenTimeItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.ScreenTime, BehaviourType = EBehaviourType.ScreenTime});
            DrinksItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Alcohol, BehaviourType = EBehaviourType.AlcoholDrinks});
            SmokingItem = new Diary(new UserDiaryType {Behaviour = EBehaviour.Smoking, BehaviourType = EBehaviourType.Cigarettes});
            SleepStartTime = new Diary(new UserDiaryType { Behaviour = EBehaviour.Sleeping, BehaviourType = EBehaviourType.StartSleeping, Value = 0.0M });
            SleepEndTime = new Diary(new UserDiaryType { Behaviour = EBehaviour.Sleeping, BehaviourType = EBehaviourType.EndSleeping, Value = 0.0M });
            Feeling = new Diary(new UserDiaryType { Behaviour = EBehaviour.Feeling, BehaviourType = EBehaviourType.Feeling });
        }

        /// <summary>
        /// Counts how many of the four food items (fruit, vegetables, sugary drinks, sometimes
        /// foods) show the full star image and fills that many stars, starting from the first. With
        /// fruit and vegetables full and the other two not, the count is 2, so FirstStar and
        /// SecondStar become full. DietStarImage turns full only at a count of four.
        /// </summary>
        private void LoadFoodItemRating()
        {
            DietStarImage = EStarImage.Empty.GetDescription();
            string full = EStarImage.Full.GetDescription();
            int counter = 0;

            if (FruitItem.StarImage == full)
                counter++;

            if (VegItem.StarImage == full)
                counter++;

            if (SugaryDrinksItem.StarImage == full)
                counter++;

            if (SometimeFoodItem.StarImage == full)
                counter++;

            // For counts 1 to 3 only the leading stars are set and the rest stay as they were, so
            // callers clear the stars first, as LoadDiaries does.
            if (counter == 0)
            {
                ClearFoodStarsRating();
                return;
            }

            if (counter == 1)
            {
                FirstStar = full;
                return;
            }

            if (counter == 2)
            {
                FirstStar = SecondStar = full;
                return;
            }

            if (counter == 3)
            {
                FirstStar = SecondStar = ThirdStar = full;
                return;
            }

            FirstStar = SecondStar = ThirdStar = FourthStar = full;
            DietStarImage = EStarImage.Full.GetDescription();
        }

        #endregion

        #region Commands

        public ICommand SelectQuoteCommand { get; protected set; }
        public DelegateCommand<Diary> ShowInfoCommand { get; private set; }
        public DelegateCommand NextDateCommand { get; private set; }
        public DelegateCommand PreviousDateCommand { get; private set; }
        public DelegateCommand BoosterCommand { get; private set; }

        /// <summary>
        /// Finds the info entry whose Behaviour matches the tapped diary; diaryInfo is null when
        /// nothing matches and is passed on as is, together with the current Profile. Because the
        /// method is async void, the caller cannot await it.
        /// </summary>
        public async void ShowInfo(Diary diary)
        {
            var diaryInfo = BehaviourInfo.FirstOrDefault(b => b.Behaviour == diary.Behaviour);
            var navigationParameters = new NavigationParameters {{"DiaryInfo", diaryInfo}, {"Profile", Profile}};
            await NavigationService.NavigateAsync("DiaryInfoPopupPage", navigationParameters, animated: true);
        }

        /// <summary>
        /// A null diary disables the command.
        /// </summary>
        private bool CanShowInfo(Diary diary)
        {
            return diary != null;
        }

        /// <summary>
        /// Goes through ShowEvlafenContent, so it also sets IsBusy around the navigation.
        /// </summary>
        public void ShowBoosterContent()
        {
            ShowEvlafenContent.Execute(null);
        }

        private bool CanShowAvatar()
        {
            return !processingShowAvatar;
        }

        /// <summary>
        /// Each read of this property builds a new Command. The flag stays true for as long as the
        /// navigation is awaited, and CanShowAvatar is the command's can-execute check.
        /// </summary>
        public ICommand ShowAvatarCommand
        {
            get
            {
                return new Command(async () =>
                {
                    processingShowAvatar = true;
                    var navigationParameters = new NavigationParameters {{"Profile", Profile}}; 
                    await NavigationService.NavigateAsync("AvatarPage", navigationParameters);
                    processingShowAvatar = false;
                }, CanShowAvatar);
            }
        }

        /// <summary>
        /// Sets IsBusy around the attempt; when SavedDiaryEditData has no CurrentDiary, nothing
        /// navigates and IsBusy is cleared at once.
        /// </summary>
        public ICommand ShowEditDiaryPage
        {
            get
            {
                return new Command(async () =>
                {
                    IsBusy = true;
                    if(SavedDiaryEditData.CurrentDiary != null)
                        await _navigationService.NavigateAsync("EditDiaryPage", animated: true);
                    IsBusy = false;
                });
            }
        }

        /// <summary>
        /// Opens the module dashboard without parameters, unlike the bookmark route in
        /// OnNavigatingTo.
        /// </summary>
        public ICommand ShowEvlafenContent
        {
            get
            {
                return new Command(async () =>
                {
                    IsBusy = true;
                    await _navigationService.NavigateAsync("ModulesDashboardPage", animated: true);
                    IsBusy = false;
                });
            }
        }

        /// <summary>
        /// Passes the current thirteen-item list, which stays null until SetCurrentDiaryDataAsync
        /// first runs.
        /// </summary>
        public ICommand ShowDietInfoPopupPage
        {
            get
            {
                return new Command(async () =>
                {
                    var navigationParameters = new NavigationParameters {{"CurrentDiary", CurrentDiary}};
                    await _navigationService.NavigateAsync("DietInfoPopupPage", navigationParameters, animated: true);
                });
            }
        }

        /// <summary>
        /// Builds a Profile from the server user: a missing age, height or weight becomes zero,
        /// Name joins first and last name with a space, and missing settings default to displaying
        /// diary, progress and exercises. The result is set on Profile and saved as JSON under
        /// "profile".
        /// </summary>
        private async Task GetAndSaveProfile()
        {
            //  get profile
            var userType = await _userService.GetUserAsync();
            var profile = new Profile
            {
                Id = userType.Id,
                GeladaToken = userType.GeladaToken,
                Modules = userType.Modules.ToList(),
                Age = userType.Age ?? default(int),
                Height = userType.Height ?? default(int),
                Weight = userType.Weight ?? default(decimal),
                FirstName = userType.Firstname,
                LastName = userType.Lastname,
                Name = userType.Firstname + " " + userType.Lastname,
                Email = userType.Email,
                Settings = userType.Settings ?? ESettings.DisplayDiary | ESettings.DisplayProgress | ESettings.DisplayExercises
            };

            // The avatar is copied only when it is present and differs from the enum's default
            // value, so a default avatar leaves Profile's EAvatar as constructed.
            EAvatar? ea = userType.Avatar;
            if (ea.HasValue && ea != default(EAvatar))
                profile.EAvatar = (EAvatar) ea;

            Profile = profile;
            await _storageService.SaveAsyncAsJson("profile", profile);
        }

        /// <summary>
        /// One-time migration of locally stored legacy bookmarks to the server, run on a background
        /// task that is not awaited. It acts only when a legacy list exists under "Bookmarks" and
        /// the "HasUnsavedBookmarks" marker has never been written.
        /// </summary>
        private void LoadBookmarks()
        {
            Task.Run(async () =>
            {
                var oldData = await _storageService.Get<List<BookmarkLegacy>>("Bookmarks");
                string hasUnsavedBookmarks = await _storageService.Get("HasUnsavedBookmarks");

                try
                {
                    //no data yet for new data and old data exists against new data
                    if (oldData != null && hasUnsavedBookmarks == null)
                    {
                        //assign data to new data and save it
                        await SaveRemoteBookmarks();
                        // SaveRemoteBookmarks has just stored the server's list, and reading it
                        // back gives the set used to skip content pages the server already has. If
                        // nothing is stored, the empty list means every legacy bookmark is sent.
                        object newData = await _storageService.Get<List<Bookmark>>("BookmarksNew");

                        List<BookmarkLegacy> localBookmarks = (List<BookmarkLegacy>) oldData;
                        List<Bookmark> bookmarks = new List<Bookmark>();
                        if (newData != null) bookmarks = (List<Bookmark>) newData;

                        var failed = false;
                        foreach (var b in localBookmarks)
                        {
                            try
                            {
                                // A legacy bookmark is sent only when the server list does not
                                // already contain its content page. A failed insert keeps the
                                // legacy list for the next activation.
                                if (!bookmarks.Any(nb => nb.ContentPageId == b.ContentPageId))
                                {
                                    await _bookmarkMutation.InsertAsync(b.ContentPageId, await _authService.GetTokenAsync());
                                }
                            }
                            catch (Exception)
                            {
                                failed = true;
                            }
                        }

                        // Only a fully successful pass writes the marker and removes the legacy
                        // list, which stops this branch from running on later activations; one
                        // failure leaves both in place, so the whole pass repeats next time.
                        if (!failed)
                        {
                            await _storageService.SaveAsync("HasUnsavedBookmarks", "false");
                            _storageService.Remove("Bookmarks");
                        }
                    }
                }
                catch (Exception e)
                {
                    Crashes.TrackError(e);
                }
            });
        }

        /// <summary>
        /// Fetches the user's bookmarks with the auth token and turns each into a Bookmark of id,
        /// page title, content group id and page id. Storage under "BookmarksNew" is written only
        /// for a non-empty result, so an empty server list leaves any earlier stored list in place.
        /// </summary>
        private async Task SaveRemoteBookmarks()
        {
            List<Bookmark> bookmarks = new List<Bookmark>();
            var bookmarkQueryResult = await _bookmarkQuery.GetAsync(await _authService.GetTokenAsync());
            var bookmarkQueryResultBody = bookmarkQueryResult.Bookmark.GetBooksmarksPerUser;
            if (bookmarkQueryResultBody.Count > 0)
            {
                bookmarkQueryResultBody.ForEach(b =>
                {
                    bookmarks.Add(new Bookmark(b.Id, b.ContentPage.title, b.ContentPage.contentGroup.id, b.ContentPage.id));
                });
                await _storageService.SaveAsyncAsJson("BookmarksNew", bookmarks);
            }
        }

        #endregion

        #region Props

        public List<BehaviourInfo> BehaviourInfo
        {
            get => _behaviourInfo;
            set => SetProperty(ref _behaviourInfo, value);
        }

        public Profile Profile
        {
            get => _profile;
            set => SetProperty(ref _profile, value);
        }

        /// <summary>
        /// These plain auto-properties raise no change notification, unlike the item properties
        /// below.
        /// </summary>
        public Diary SleepStartTime { get; set; }
        public Diary SleepEndTime { get; set; }
        public Diary Feeling { get; set; }
        public List<Diary> CurrentDiary { get; set; }

        private List<BehaviourInfo> _behaviourInfo;
        private Profile _profile;
        private string _rightImageSource;
        private string _dietStarImage;
        private string _leftImageSource;

        public string RightImageSource
        {
            get => _rightImageSource;
            set => SetProperty(ref _rightImageSource, value);
        }

        public string DietStarImage
        {
            get => _dietStarImage;
            set => SetProperty(ref _dietStarImage, value);
        }

        public string LeftImageSource
        {
            get => _leftImageSource;
            set => SetProperty(ref _leftImageSource, value);
        }

        private string _drinksText;
        public string DrinksText
        {
            get => _drinksText;
            set => SetProperty(ref _drinksText, value);
        }

        private string _smokeText;
        public string SmokeText
        {
            get => _smokeText;
            set => SetProperty(ref _smokeText, value);
        }

        private string _firstStar;
        public string FirstStar { get => _firstStar; set => SetProperty(ref _firstStar, value); }

        private string _secondStar;
        public string SecondStar { get => _secondStar; set => SetProperty(ref _secondStar, value); }

        private string _thirdStar;
        public string ThirdStar { get => _thirdStar; set => SetProperty(ref _thirdStar, value); }

        private string _fourthStar;
        public string FourthStar { get => _fourthStar; set => SetProperty(ref _fourthStar, value); }

        private Diary _stepsItem;
        public Diary StepsItem
        {
            get => _stepsItem;
            set => SetProperty(ref _stepsItem, value);
        }

        private Diary _exerciseMinutesItem;
        public Diary ExerciseMinutesItem
        {
            get => _exerciseMinutesItem;
            set => SetProperty(ref _exerciseMinutesItem, value);
        }

        private Diary _sugaryDrinksItem;
        public Diary SugaryDrinksItem
        {
            get => _sugaryDrinksItem;
            set => SetProperty(ref _sugaryDrinksItem, value);
        }

        private Diary _sometimeFoodItem;
        public Diary SometimeFoodItem
        {
            get => _sometimeFoodItem;
            set => SetProperty(ref _sometimeFoodItem, value);
        }

        private Diary _vegItem;
        public Diary VegItem
        {
            get => _vegItem;
            set => SetProperty(ref _vegItem, value);
        }

        private Diary _fruitItem;
        public Diary FruitItem
        {
            get => _fruitItem;
            set => SetProperty(ref _fruitItem, value);
        }
        private Diary _sleepItem;
        public Diary SleepItem
        {
            get => _sleepItem;
            set => SetProperty(ref _sleepItem, value);
        }
        private Diary _screenTimeItem;
        public Diary ScreenTimeItem
        {
            get => _screenTimeItem;
            set => SetProperty(ref _screenTimeItem, value);
        }
        private Diary _drinksItem;
        public Diary DrinksItem
        {
            get => _drinksItem;
            set => SetProperty(ref _drinksItem, value);
        }
        private Diary _smokingItem;
        public Diary SmokingItem
        {
            get => _smokingItem;
            set => SetProperty(ref _smokingItem, value);
        }

        private ObservableCollection<Quote> _quoteItems;
        public ObservableCollection<Quote> QuoteItems
        {
            get => _quoteItems;
            set => SetProperty(ref _quoteItems, value);
        }

        private List<DateTime> _diaryDate;
        /// <summary>
        /// Set once in the constructor from date-only values; the arrow commands locate
        /// SelectedDate with IndexOf, so it must also be a date with no time part to be found.
        /// </summary>
        public List<DateTime> DiaryDate
        {
            get => _diaryDate;
            set => SetProperty(ref _diaryDate, value);
        }

        private DateTime _selectedDate;
        public DateTime SelectedDate
        {
            get => _selectedDate;
            // The background task runs on every assignment, even one with the same date, because
            // it does not depend on what SetProperty returns. It writes the new date into the
            // stored snapshot if one exists, then calls LoadDiaries, which does nothing while
            // inactive.
            set
            {
                SetProperty(ref _selectedDate, value);
                Task.Run(async () =>
                {
                    DiaryEditData savedDiaryEditData = (DiaryEditData) await _storageService.Get<DiaryEditData>("DiaryEditData");
                    if (savedDiaryEditData != null)
                    {
                        savedDiaryEditData.SelectedDate = _selectedDate;
                        SavedDiaryEditData = savedDiaryEditData;
                        await _storageService.SaveAsyncAsJson("DiaryEditData", SavedDiaryEditData);
                    }
                    await LoadDiaries();
                });
            }
        }

        private bool _isActive;
        /// <summary>
        /// The callback passed to SetProperty runs only when the value actually changes.
        /// </summary>
        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value, RaiseIsActiveChanged);
        }

        private bool _hasBooster;

        /// <summary>
        /// Refreshed from the user service on each activation; it controls the bookmark migration
        /// and the intro popup.
        /// </summary>
        public bool HasBooster
        {
            get => _hasBooster;
            set => SetProperty(ref _hasBooster, value);
        }

        // Size of BoosterIntroPopupPage (registered with this view model): the screen less the
        // popup's 15-unit side margins, and half the screen for its scrolling text.
        public double PopupWidth => DORRARIODeviceInfo.GetDeviceWidth() - 30;

        public double PopupHeight => DORRARIODeviceInfo.GetDeviceHeight() / 2;

        /// <summary>
        /// In-memory copy of the snapshot kept under "DiaryEditData"; the SelectedDate setter's
        /// task and each activation replace it.
        /// </summary>
        public DiaryEditData SavedDiaryEditData { get; private set; }

        /// <summary>
        /// On activation the steps run in a fixed order. The profile comes first because the
        /// snapshot below includes it, then the diary load that fills CurrentDiary, then the
        /// snapshot save. The booster flag is checked last: when it is set, bookmark migration
        /// starts without being awaited and the intro popup shows at most once, because INTRO_SHOWN
        /// is written before navigating. Deactivation only raises the event.
        /// </summary>
        protected virtual void RaiseIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
            if (IsActive)
            {
                Task.Run(async () =>
                {
                    try
                    {
                        IsBusy = true;
                        await GetAndSaveProfile();
                        RaisePropertyChanged(nameof(Profile));
                        await LoadDiaries();
                        SavedDiaryEditData = new DiaryEditData
                        {
                            SelectedDate = SelectedDate,
                            CurrentDiary = CurrentDiary,
                            Profile = Profile
                        };
                        await _storageService.SaveAsyncAsJson("DiaryEditData", SavedDiaryEditData);
                        HasBooster = await _userService.GetBooster();
                        if (HasBooster)
                        {
                            LoadBookmarks();
                            if (await _storageService.Get("INTRO_SHOWN") == null)
                            {
                                await _storageService.SaveAsync("INTRO_SHOWN", "true");
                                await _navigationService.NavigateAsync("BoosterIntroPopupPage");
                            }
                        }

                        IsBusy = false;
                    }
                    catch (Exception e)
                    {
                        // Any failure ends the sequence at that step, so later steps such as the
                        // booster check are skipped for this activation.
                        Crashes.TrackError(e);
                        IsBusy = false;
                    }
                });
            }
        }

        public event EventHandler IsActiveChanged;

        #endregion
    }
}
