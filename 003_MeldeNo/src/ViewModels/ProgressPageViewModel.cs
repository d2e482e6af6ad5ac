/*
 * Builds the progress page's carousel of behaviour charts from the user's diary entries for a date
 * range ending now. Each load runs through the LoadDiaries command, and the command does nothing
 * until IsActive is true. A load fetches the diaries, replaces every per-behaviour Chart with a
 * fresh one, and fills those charts from the date-sorted entries in MapDiaryData. It then reads
 * the stored profile and has CreateProgressDataForCarouselPage turn the charts into ProgressData
 * cards. The Chart properties are state shared between these steps, so InitializeDiaryItems must
 * run before MapDiaryData, and both must run before the cards are built.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    /// <summary>
    /// IsActive gates every load. Through Prism's IActiveAware, the host sets IsActive, and a
    /// change to true starts a load.
    /// </summary>
    public class ProgressPageViewModel : AppBasePageViewModel, IActiveAware
    {
        private readonly IPageDialogService _dialogService;
        private readonly IDiaryService _diaryService;
        private readonly IStorageService _storageService;

        /// <summary>
        /// Both date fields are written only through their property setters, and each setter also
        /// runs LoadDiaries.
        /// </summary>
        private DateTime _dateFrom;
        private DateTime _dateTo;
        private Profile _profile;

        /// <summary>
        /// Set to true when a load starts. It goes back to false when the range has no diaries or
        /// the load throws, and it stays true after a successful load.
        /// </summary>
        private bool _isProgressVisible;

        /// <summary>
        /// Runs SetDateRange while IsActive is still false, so the loads its date setters trigger
        /// return at once; the first real load comes when the page becomes active.
        /// </summary>
        public ProgressPageViewModel(INavigationService navigationService, IDiaryService diaryService, IStorageService storageService, IPageDialogService dialogService) : base(navigationService)
        {
            Title = "Progress";

            _dialogService = dialogService;
            _diaryService = diaryService;
            _storageService = storageService;

            //Date
            SetDateRange();
        }

        /// <summary>
        /// Does nothing until IsActive is true, because the command checks that flag first.
        /// </summary>
        public void PageInitialized() => LoadDiaries.Execute(null);

        public ICommand LoadDiaries
        {
            // The getter builds a new Command on each access. The lambda is async, so Execute
            // returns at its first await, and every exception is caught inside the lambda rather
            // than reaching the caller.
            get => new Command(async () =>
            {
                // The constructor sets the dates while IsActive is still false, so this check
                // keeps those setter-triggered calls from fetching anything.
                if (!IsActive)
                    return;

                IsBusy = true;
                IsProgressVisible = true;
                Analytics.TrackEvent("Progress page viewed");

                try
                {
                    // The .Date calls drop the time of day. For example, if DateTo is 15:30 on the
                    // 10th, the service receives the 10th at 00:00, and DateFrom becomes the 3rd
                    // at 00:00.
                    var diaries = await _diaryService.GetDiariesAsync(DateFrom.Date, DateTo.Date);
                    // An empty result returns before any chart or ChartData is touched, so cards
                    // from an earlier load stay on screen.
                    if (diaries.Count == 0)
                    {
                        IsBusy = false;
                        IsProgressVisible = false;
                        return;
                    }
                    // Replaces every chart with a new instance, so a behaviour missing from this
                    // load cannot keep the chart it had after the previous load.
                    InitializeDiaryItems();

                    // Sorting by date keeps each per-type chart in chronological order, because
                    // CreateDiaryListFromUserDiaryType adds points in the order it receives them.
                    MapDiaryData(diaries.OrderBy(d => d.Date).ToList());
                    // Waits synchronously on the storage task. The card builder reads
                    // profile.AvatarImage for every card, so a profile must be stored under this
                    // key.
                    Profile = (Profile)_storageService.Get<Profile>("profile").Result;

                    // ChartData is a plain auto-property with no change notification, so the event
                    // is raised by hand right after the assignment.
                    ChartData = CreateProgressDataForCarouselPage(Profile);
                    RaisePropertyChanged("ChartData");
                    RaisePropertyChanged("Profile");

                    IsBusy = false;

                }
                catch (TalmeTixException ex)
                {
                    // Both catch blocks report the error to App Center Crashes and clear the busy
                    // and progress flags, so a failed load leaves the previous cards unchanged.
                    Crashes.TrackError(ex);
                    IsBusy = false;
                    IsProgressVisible = false;
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                    IsBusy = false;
                    IsProgressVisible = false;
                }

            });
        }

        /// <summary>
        /// Cards are added in a fixed order: Exercise, Diet, Sleep, Screen time, Alcohol,
        /// Cigarettes, then the combined All card. Each card is added only if at least one of its
        /// charts has Data, so the carousel can be empty. Axis ranges and legend flags are set per
        /// card here.
        /// </summary>
        private ObservableCollection<ProgressData> CreateProgressDataForCarouselPage(Profile profile)
        {
            var progressDatas = new ObservableCollection<ProgressData>();

            //Exercise
            var exerciseData = new ProgressData
            {
                BehaviourTitle = "Exercise",
                Behaviour = EBehaviour.Exercise,
                ShowSpeech = true,
                AvatarImage = profile.AvatarImage,

                XAxisMinValue = 0,
                XAxisMaxValue = 20,

                YAxisMinValue = 0,
                IsActivityStepsYAxisShown = true,
                YAxisMaxValue = 300,
                IsActivityMinuteYAxisShown= true,
                IsActivityKeyShown = true,
                AreAxesVisible=true,
                IsStepsKeyShown=true,
        };
            // The guideline count and the average come from activity minutes only. Steps are
            // attached for display but add nothing to either figure.
            if (ExerciseMinutesItems.Data != null)
            {
                exerciseData.GuidelinesMetCount = GetGuidelineMetCount(profile, ExerciseMinutesItems);
                exerciseData.ActivityMinutes = ExerciseMinutesItems;
                exerciseData.AverageChart = new AverageChartData
                {
                    AverageValue = ExerciseMinutesItems.Data.Average(a => a.Value),
                    Behaviour = EBehaviour.Exercise
                };
            }
            if (StepsItems.Data != null)
            {
                exerciseData.Steps = StepsItems;
            }
            // The exercise card still appears when only steps were logged. In that case it has no
            // average and no guideline count.
            if (ExerciseMinutesItems.Data != null || StepsItems.Data != null)
            {
                progressDatas.Add(exerciseData);
            }

            //Diet
            var dietData = new ProgressData
            {
                BehaviourTitle = "Diet",
                Behaviour = EBehaviour.Food,
                GuidelinesMetCount = DietMetGuideline(),
                AverageChart = new AverageChartData
                {
                    AverageValue = (decimal)AverageDietScore(),
                    Behaviour = EBehaviour.Food
                },         
                ShowAllLabelIcons = false,
                ShowSpeech = true,
                AvatarImage = profile.AvatarImage,

                XAxisMinValue = 0,
                
                IsActivityStepsYAxisShown = false,

                XAxisMaxValue = 15,
                YAxisMinValue = 0,
                YAxisMaxValue = 20,
                IsXAxisShown = true,
                IsActivityMinuteYAxisShown = false,
                IsScreenMinuteYAxisShown = false,
                IsFruitKeyShown=true,
                IsVegKeyShown=true,
                IsSometimeKeyShown=true,
                IsSugarKeyShown=true
        };
            // The initializer above already filled in the guideline count and average from
            // DietMetGuideline and AverageDietScore. Both of those return 0 unless all four food
            // charts have data.
            if (FruitItems.Data != null)
            {
                dietData.Fruit = FruitItems;
            }
            if (VegItems.Data != null)
            {
                dietData.Vegetables = VegItems;
            }
            if (SugaryDrinksItems.Data != null)
            {
                dietData.SugaryDrinks = SugaryDrinksItems;
            }
            if (SometimeFoodItems.Data != null)
            {
                dietData.SometimeFoods = SometimeFoodItems;
            }
            // The diet card appears when any one of the food charts has data. This can show a card
            // whose count and average are both 0.
            if (FruitItems.Data != null || VegItems.Data != null || SugaryDrinksItems.Data != null ||
                SometimeFoodItems.Data != null)
            {
                progressDatas.Add(dietData);
            }
            //Sleep
            if (SleepItems.Data != null)
            {
                // Unlike the exercise and diet cards, the single-chart cards are built only inside
                // their data check. Averaging and counting therefore never run on a chart that has
                // no Data.
                var sleepData = new ProgressData
                {
                    BehaviourTitle = "Sleep",
                    Behaviour = EBehaviour.Sleeping,
                    SleepHours = SleepItems,
                    AverageChart = new AverageChartData
                    {
                        AverageValue = SleepItems.Data.Average(a => a.Value),
                        Behaviour = EBehaviour.Sleeping
                    },
                    GuidelinesMetCount = GetGuidelineMetCount(profile, SleepItems),
                    ShowAllLabelIcons = false,
                    ShowSpeech = true,
                    AvatarImage = profile.AvatarImage,

                    XAxisMinValue = 0,
                    XAxisMaxValue = 15,
                    YAxisMinValue = 0,
                    YAxisMaxValue = 20,
                    AreAxesVisible=false,
                    IsActivityStepsYAxisShown = false,
                    IsXAxisShown = true,
                    IsActivityMinuteYAxisShown = false,
                    IsScreenMinuteYAxisShown = false,
                    IsSleepTimeKeyShown=true,
                };
                progressDatas.Add(sleepData);
            }
            if (ScreenTimeItems.Data != null)
            {
                // The screen time card uses a 0–200 range on both axes and shows its own minute
                // y-axis instead of the activity axes.
                var screenTimeData = new ProgressData
                {
                    BehaviourTitle = "Screen time",
                    Behaviour = EBehaviour.ScreenTime,
                    ScreenMinutes = ScreenTimeItems,
                    AverageChart = new AverageChartData
                    {
                        AverageValue = ScreenTimeItems.Data.Average(a => a.Value),
                        Behaviour = EBehaviour.ScreenTime
                    },
                    GuidelinesMetCount = GetGuidelineMetCount(profile, ScreenTimeItems),
                    ShowAllLabelIcons = false,
                    ShowSpeech = true,
                    AvatarImage = profile.AvatarImage,

                    XAxisMinValue = 0,
                    XAxisMaxValue = 200,
                    IsActivityStepsYAxisShown = false,
                    YAxisMinValue = 0,
                    YAxisMaxValue = 200,
                    IsXAxisShown = false,
                    AreAxesVisible=true,
                    IsActivityMinuteYAxisShown = false,
                    IsScreenMinuteYAxisShown = true ,
                    IsScreenTimeKeyShown=true,
                };
                progressDatas.Add(screenTimeData);
            }
            if (DrinksItems.Data != null)
            {
                // The alcohol card follows the same pattern as sleep: an average and a guideline
                // count over DrinksItems, on a 0–15 by 0–20 grid with its axes hidden.
                var drinkData = new ProgressData
                {
                    BehaviourTitle = "Alcohol",
                    Behaviour = EBehaviour.Alcohol,
                    Drinks = DrinksItems,
                    AverageChart = new AverageChartData
                    {
                        AverageValue = DrinksItems.Data.Average(a => a.Value),
                        Behaviour = EBehaviour.Alcohol
                    },
                    GuidelinesMetCount = GetGuidelineMetCount(profile, DrinksItems),
                    ShowAllLabelIcons = false,
                    ShowSpeech = true,
                    AvatarImage = profile.AvatarImage,

                    XAxisMinValue = 0,
                    XAxisMaxValue = 15,
                    YAxisMinValue = 0,
                    YAxisMaxValue = 20,
                    AreAxesVisible = false,
                    IsXAxisShown = true,
                    IsActivityStepsYAxisShown = false,
                    IsActivityMinuteYAxisShown = false,
                    IsScreenMinuteYAxisShown = false,
                    IsAlcoholKeyShown=true,
                };
                progressDatas.Add(drinkData);
            }
            if (SmokingItems.Data != null)
            {
                // Cigarettes use the same layout as alcohol, with guideline counting done through
                // GetGuidelineMetCount on SmokingItems.
                var smokingData = new ProgressData
                {
                    BehaviourTitle = "Cigarettes",
                    Behaviour = EBehaviour.Smoking,
                    Smokings = SmokingItems,
                    AverageChart = new AverageChartData
                    {
                        AverageValue = SmokingItems.Data.Average(a => a.Value),
                        Behaviour = EBehaviour.Smoking
                    },
                    GuidelinesMetCount = GetGuidelineMetCount(profile, SmokingItems),
                    ShowAllLabelIcons = false,
                    ShowSpeech = true,
                    AvatarImage = profile.AvatarImage,

                    XAxisMinValue = 0,
                    XAxisMaxValue = 15,
                    YAxisMinValue = 0,
                    YAxisMaxValue = 20,
                    AreAxesVisible = false,
                    IsActivityStepsYAxisShown = false,
                    IsXAxisShown = true,
                    IsActivityMinuteYAxisShown = false,
                    IsScreenMinuteYAxisShown = false,
                    IsCigaretteKeyShown=true,
                };
                progressDatas.Add(smokingData);
            }

            // The two maxima decide which minute y-axis the All card shows, because exercise and
            // screen time share that card.
            var maxExercise = 0;
            var maxScreenTime = 0;

            if (ExerciseMinutesItems.Data != null)
            {
               // The cast truncates, so a maximum of 45.9 compares as 45.
               maxExercise = (int)ExerciseMinutesItems.Data.Max(e => e.Value);
            }
            if (ScreenTimeItems.Data != null)
            {
                maxScreenTime = (int)ScreenTimeItems.Data.Max(e => e.Value);
            }

            var equalMax = false;
            // When both maxima are equal, the activity axis wins. This includes the case where
            // neither chart has data (0 equals 0). For example, exercise at 30 and screen time at
            // 120 give IsActivityMinuteYAxisShown false and IsScreenMinuteYAxisShown true.
            if (maxExercise == maxScreenTime)
            {
                equalMax = true;
            }

            //All together
            var allTogether = new ProgressData
            {
                BehaviourTitle = "All",
                IsActivityStepsYAxisShown=false,
                Behaviour = EBehaviour.None,
                ShowAllLabelIcons = true,
                ShowSpeech = false,
                AvatarImage = profile.AvatarImage,

                XAxisMinValue = 0,
                XAxisMaxValue = 15,
                YAxisMinValue = 0,
                AreAxesVisible=true,
                YAxisMaxValue = 200,
                IsXAxisShown = true,
                IsActivityMinuteYAxisShown = equalMax || maxExercise > maxScreenTime,
                IsScreenMinuteYAxisShown = !equalMax && maxScreenTime > maxExercise,
            };
            // The All card uses DietItems, a daily sum of food guideline counts, instead of the
            // four separate food charts. Steps are not included on this card.
            if (ExerciseMinutesItems.Data != null)
            {
                allTogether.ActivityMinutes = ExerciseMinutesItems;
            }
            if (DietItems.Data != null)
            {
                allTogether.Diet = DietItems;
            }
            if (SleepItems.Data != null)
            {
                allTogether.SleepHours = SleepItems;
            }
            if (ScreenTimeItems.Data != null)
            {
                allTogether.ScreenMinutes = ScreenTimeItems;
            }
            if (DrinksItems.Data != null)
            {
                allTogether.Drinks = DrinksItems;
            }
            if (SmokingItems.Data != null)
            {
                allTogether.Smokings = SmokingItems;
            }

            // DietItems is tested here. It is rebuilt on every load and gets Data whenever any
            // food entry falls inside the date range.
            if(ExerciseMinutesItems.Data != null || DietItems.Data != null ||
               SleepItems.Data != null || ScreenTimeItems.Data != null || DrinksItems.Data != null ||
               SmokingItems.Data != null)
            {
                progressDatas.Add(allTogether);
            }

            return progressDatas;
        }

        /// <summary>
        /// Ages 12–13 get a target of 9 and every other age gets 8. For example, age 15 and age 30
        /// both give seven points of 8.
        /// </summary>
        private static List<ChartData> CreateSleepGuidelines(Profile profile)
        {
            List<ChartData> sleep;
            if (profile.Age >= 12 && profile.Age <= 13)
            {
                sleep = CreateTargetValues(9);
            }

            else if (profile.Age >= 14 && profile.Age <= 17)
            {
                sleep = CreateTargetValues(8);
            }
            else
            {
                sleep = CreateTargetValues(8);
            }

            return sleep;
        }

        /// <summary>
        /// Returns seven points, MON to SUN, all with the same value. These labels are fixed
        /// English text, whereas data points are labelled with date.ToString("ddd"), which follows
        /// the current culture.
        /// </summary>
        private static List<ChartData> CreateTargetValues(int targetValue)
        {
            var target = new List<ChartData>();

            var daysOfWeek = new[] { "MON", "TUE", "WED", "THU", "FRI", "SAT", "SUN" };

            for (var i = 0; i < 7; i++)
            {
                var chartData = new ChartData
                {
                    Value = targetValue,
                    DayOfTheWeek = daysOfWeek[i]
                };

                target.Add(chartData);
            }

            return target;
        }

        /// <summary>
        /// Wraps each point in a UserDiaryType that carries the chart's behaviour, type and value
        /// but no date. It then sums what DiaryHelper.GuidelineMetCount returns for each one.
        /// Callers check chart.Data for null before calling.
        /// </summary>
        private int GetGuidelineMetCount(Profile profile, Chart chart)
        {
            var totalMetCount = 0;

            foreach (var item in chart.Data)
            {
                var diary = new UserDiaryType
                {
                    Behaviour = chart.Behaviour,
                    BehaviourType = chart.BehaviourType,
                    Value = item.Value
                };
               totalMetCount +=  DiaryHelper.GuidelineMetCount(diary, profile);
            }

            return totalMetCount;
        }

        /// <summary>
        /// Counts fruit days on which all four food rules hold: fruit at least 2, vegetables at
        /// least 5, and sugary drinks and sometime foods each below 2. The other charts are matched
        /// to a fruit day by its weekday label.
        /// </summary>
        public int DietMetGuideline()
        {
            if (FruitItems.Data == null || VegItems.Data == null || SugaryDrinksItems.Data == null || SometimeFoodItems.Data == null)
            {
                return 0;
            }

            var totalCount = 0;
            foreach (var fruit in FruitItems.Data)
            {
                // A single null fruit point makes the whole method return 0, not just skip that
                // day.
                if (fruit == null) return 0;
                // Matching is by label, so if the range holds the same weekday twice, each lookup
                // returns the earliest matching entry, because the charts are in date order.
                var veg = VegItems.Data.FirstOrDefault(v => v.DayOfTheWeek == fruit.DayOfTheWeek);
                var sugarDrink = SugaryDrinksItems.Data.FirstOrDefault(v => v.DayOfTheWeek == fruit.DayOfTheWeek);
                var someTimeFood = SometimeFoodItems.Data.FirstOrDefault(v => v.DayOfTheWeek == fruit.DayOfTheWeek);

                /* 2 servings of fruit
                 * 5 Vegetables
                 * 1 glass of sugary drinks
                 * 1 sometime food
                 */
                if (fruit.Value >= 2 && veg?.Value >= 5 && sugarDrink?.Value < 2 && someTimeFood?.Value < 2)
                {
                    totalCount++;
                }

            }

            return totalCount;
        }

        /// <summary>
        /// Scores each fruit day from 0 to 4, one point per food rule met, and returns the mean.
        /// For example, day scores of 2 and 4 give 3.0. Charts built here get Data only when they
        /// have at least one point, so Average has input.
        /// </summary>
        public double AverageDietScore()
        {
            if (FruitItems.Data == null || VegItems.Data == null || SugaryDrinksItems.Data == null || SometimeFoodItems.Data == null)
            {
                return 0;
            }

            var totalCount = new List<int>();
            
            foreach (var fruit in FruitItems.Data)
            {
                var score = 0;
                // As in DietMetGuideline, a null fruit point returns 0 for the whole average.
                if (fruit == null) return 0;
                var veg = VegItems.Data.FirstOrDefault(v => v.DayOfTheWeek == fruit.DayOfTheWeek);
                var sugarDrink = SugaryDrinksItems.Data.FirstOrDefault(v => v.DayOfTheWeek == fruit.DayOfTheWeek);
                var someTimeFood = SometimeFoodItems.Data.FirstOrDefault(v => v.DayOfTheWeek == fruit.DayOfTheWeek);

                /* 2 servings of fruit
                 * 5 Vegetables
                 * 1 glass of sugary drinks
                 * 1 sometime food
                 */
                if (fruit.Value >= 2)
                {
                    score++;
                }
                if (veg?.Value >= 5)
                {
                    score++;
                }
                // A day with no sugary-drink entry earns no point for this rule, because the
                // lifted comparison with null is false.
                if(sugarDrink?.Value < 2)
                {
                    score++;
                }
                if( someTimeFood?.Value < 2)
                {
                    score++;
                }
                totalCount.Add(score);

            }

            return totalCount.Average(c => c);
        }

        /// <summary>
        /// Every chart starts from a new instance on each load. DietItems starts with the Fruits
        /// type, and MapDiaryData later replaces it.
        /// </summary>
        private void InitializeDiaryItems()
        {
            ExerciseMinutesItems = new Chart(EBehaviour.Exercise, EBehaviourType.ActivityMinutes);
            StepsItems = new Chart(EBehaviour.Exercise, EBehaviourType.Steps);
            DietItems = new Chart(EBehaviour.Food, EBehaviourType.Fruits);
            FruitItems = new Chart(EBehaviour.Food, EBehaviourType.Fruits);
            VegItems = new Chart(EBehaviour.Food, EBehaviourType.Vegetables);
            SugaryDrinksItems = new Chart(EBehaviour.Food, EBehaviourType.SugaryDrinks);
            SometimeFoodItems = new Chart(EBehaviour.Food, EBehaviourType.SometimesFoods);
            SleepItems = new Chart(EBehaviour.Sleeping, EBehaviourType.SleepTime);
            ScreenTimeItems = new Chart(EBehaviour.ScreenTime, EBehaviourType.ScreenTime);
            DrinksItems = new Chart(EBehaviour.Alcohol, EBehaviourType.AlcoholDrinks);
            SmokingItems = new Chart(EBehaviour.Smoking, EBehaviourType.Cigarettes);
        }


        /// <summary>
        /// Splits the diaries by behaviour type. A type's chart is replaced only when that type has
        /// entries, so otherwise the fresh chart from InitializeDiaryItems stays in place.
        /// </summary>
        private void MapDiaryData(IReadOnlyCollection<UserDiaryType> diaries)
        {
            var exercises = diaries.Where(d => d.BehaviourType == EBehaviourType.ActivityMinutes).ToList();

            var steps = diaries.Where(d => d.BehaviourType == EBehaviourType.Steps).ToList();

            var fruit = diaries.Where(d => d.BehaviourType == EBehaviourType.Fruits).ToList();

            var vegs = diaries.Where(d => d.BehaviourType == EBehaviourType.Vegetables).ToList();

            var sugarDrink = diaries.Where(d => d.BehaviourType == EBehaviourType.SugaryDrinks).ToList();

            var someTimeFood = diaries.Where(d => d.BehaviourType == EBehaviourType.SometimesFoods).ToList();

            var sleep = diaries.Where(d => d.BehaviourType == EBehaviourType.SleepTime).ToList();

            var screenTimes = diaries.Where(d => d.BehaviourType == EBehaviourType.ScreenTime).ToList();

            var drinks = diaries.Where(d => d.BehaviourType == EBehaviourType.AlcoholDrinks).ToList();

            var smokings = diaries.Where(d => d.BehaviourType == EBehaviourType.Cigarettes).ToList();

            if (exercises.Count() != 0)
            {
                ExerciseMinutesItems = CreateDiaryListFromUserDiaryType(EBehaviour.Exercise, EBehaviourType.ActivityMinutes, exercises);
            }

            if (steps.Count() != 0)
            {
                StepsItems = CreateDiaryListFromUserDiaryType(EBehaviour.Exercise, EBehaviourType.Steps, steps);
            }
            if (fruit.Count() != 0)
            {
                FruitItems = CreateDiaryListFromUserDiaryType(EBehaviour.Food, EBehaviourType.Fruits, fruit);
            }

            if (vegs.Count() != 0)
            {
                VegItems = CreateDiaryListFromUserDiaryType(EBehaviour.Food, EBehaviourType.Vegetables, vegs);
            }

            if (sugarDrink.Count() != 0)
            {
                SugaryDrinksItems = CreateDiaryListFromUserDiaryType(EBehaviour.Food, EBehaviourType.SugaryDrinks, sugarDrink);
            }

            if (someTimeFood.Count() != 0)
            {
                SometimeFoodItems = CreateDiaryListFromUserDiaryType(EBehaviour.Food, EBehaviourType.SometimesFoods, someTimeFood);
            }

            if (sleep.Count() != 0)
            {
                SleepItems = CreateDiaryListFromUserDiaryType(EBehaviour.Sleeping, EBehaviourType.SleepTime, sleep);
            }

            if (screenTimes.Count() != 0)
            {
                ScreenTimeItems = CreateDiaryListFromUserDiaryType(EBehaviour.ScreenTime, EBehaviourType.ScreenTime, screenTimes);
            }

            if (drinks.Count() != 0)
            {
                DrinksItems = CreateDiaryListFromUserDiaryType(EBehaviour.Alcohol, EBehaviourType.AlcoholDrinks, drinks);
            }

            if (smokings.Count() != 0)
            {
                SmokingItems = CreateDiaryListFromUserDiaryType(EBehaviour.Smoking, EBehaviourType.Cigarettes, smokings);
            }

            // Built from the full diary list on every call. It reads the Profile property, which
            // LoadDiaries sets only after this method returns, so it sees the profile from the
            // previous load (null on the first load).
            DietItems = CreateFoodListFromUserDiaryType(EBehaviour.Food, diaries);
        }

        /// <summary>
        /// Walks each calendar day in the range and sums DiaryHelper.GuidelineMetCount over that
        /// day's first fruit, vegetable, sugary-drink and sometime-food entries. It adds one point
        /// per day that has any food entry. For example, fruit counting 1 and vegetables counting 0
        /// give that day a value of 1.
        /// </summary>
        private Chart CreateFoodListFromUserDiaryType(EBehaviour behaviour,
            IEnumerable<UserDiaryType> diaries)
        {
            
            var chart = new Chart(behaviour, EBehaviourType.Fruits);

            var chartDataList = new List<ChartData>();
            var dietMetGuideline = 0;
            // The loop starts from DateFrom's time of day. The date match on the next lines
            // compares calendar days only.
            for (var date = DateFrom; date.Date <= DateTo.Date; date = date.AddDays(1))
            {
                // FirstOrDefault means only the first entry of each type per day is counted. An
                // entry with a null Date never matches.
                var fruit = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Fruits && d.Date?.Date == date.Date);
                var vegs = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Vegetables && d.Date?.Date == date.Date);
                var sugarDrink = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SugaryDrinks && d.Date?.Date == date.Date);
                var sometimeFood = diaries.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SometimesFoods && d.Date?.Date == date.Date);


                if(fruit != null)
                {
                    dietMetGuideline += DiaryHelper.GuidelineMetCount(fruit, Profile);
                }
                if (vegs != null)
                {
                    dietMetGuideline += DiaryHelper.GuidelineMetCount(vegs, Profile);
                }
                if(sugarDrink != null)
                {
                    dietMetGuideline += DiaryHelper.GuidelineMetCount(sugarDrink, Profile);
                }
                if (sometimeFood !=null)
                {
                    dietMetGuideline += DiaryHelper.GuidelineMetCount(sometimeFood, Profile);
                }

                // Days with no food entries add no point, so the chart's point count can be
                // smaller than the number of days in the range.
                if ((fruit != null || vegs != null) || (sugarDrink != null || sometimeFood != null))
                {

                    var chartData = new ChartData
                    {
                        Value = dietMetGuideline,
                        DayOfTheWeek = date.ToString("ddd").ToUpper()
                    };
                    // The sum is reset only after a point is added. This is enough because a day
                    // with no food entries adds nothing to the sum.
                    dietMetGuideline = 0;


                    chartDataList.Add(chartData);
                }
            }

            if (chartDataList.Count != 0)
            {
                chart.Data = new ObservableCollection<ChartData>(chartDataList);
            }

            return chart;
        }

        /// <summary>
        /// Adds one point per diary entry, in the order the entries are given, and does not merge
        /// entries that fall on the same day. Date and Value must both be set, because .Value on a
        /// null nullable throws InvalidOperationException.
        /// </summary>
        private static Chart CreateDiaryListFromUserDiaryType(EBehaviour behaviour,
            EBehaviourType behaviourType,
            IEnumerable<UserDiaryType> diaries)
        {
            var chart = new Chart(behaviour, behaviourType);

            var chartDataList = new List<ChartData>();

            foreach (var diary in diaries)
            {
                var date = diary.Date.Value;
                var value = diary.Value.Value;

                if (behaviourType == EBehaviourType.Steps)
                {
                    // Step counts are scaled down by 1000, so 8000 steps plots as 8.
                    value = value / 1000;
                }


                var chartData = new ChartData
                {
                    Value = value,
                    DayOfTheWeek = date.ToString("ddd").ToUpper()
                };

                chartDataList.Add(chartData);
            }

            if (chartDataList.Count != 0)
            {
                chart.Data = new ObservableCollection<ChartData>(chartDataList);
            }

            return chart;
        }



        /// <summary>
        /// DateTo is set first so that DateFrom is computed from the new value. DateFrom keeps the
        /// current time of day, and each assignment runs LoadDiaries.
        /// </summary>
        private void SetDateRange()
        {
            DateTo = DateTime.Now;
            DateFrom = DateTo.AddDays(-7);
        }

        public DateTime DateFrom
        {
            get => _dateFrom;
            set
            {
                SetProperty(ref _dateFrom, value);
                // Runs even when SetProperty finds no change, so assigning both dates while active
                // starts two loads.
                LoadDiaries.Execute(null);
            }
        }

        public DateTime DateTo
        {
            get => _dateTo;
            set
            {
                SetProperty(ref _dateTo, value);
                LoadDiaries.Execute(null);
            }
        }

        public Profile Profile
        {
            get => _profile;
            set => SetProperty(ref _profile, value);
        }

        public bool IsProgressVisible
        {
            get => _isProgressVisible;
            set
            {
                SetProperty(ref _isProgressVisible, value);
            }
        }

        /// <summary>
        /// None of the chart properties raise change notifications. The UI sees new charts only
        /// through the manual ChartData notification in LoadDiaries.
        /// </summary>
        public ObservableCollection<ProgressData> ChartData { get; set; }
        public Chart ExerciseMinutesItems { get; set; }
        public Chart StepsItems { get; set; }

        public Chart DietItems { get; set; }

        public Chart FruitItems { get; set; }

        public Chart VegItems { get; set; }

        public Chart SugaryDrinksItems { get; set; }

        public Chart SometimeFoodItems { get; set; }

        public Chart SleepItems { get; set; }

        public Chart ScreenTimeItems { get; set; }

        public Chart DrinksItems { get; set; }

        public Chart SmokingItems { get; set; }

        public Chart Target { get; set; }

        private bool _isActive;
        /// <summary>
        /// Prism's SetProperty calls RaiseIsActiveChanged only when the value actually changes.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value, RaiseIsActiveChanged); }
        }

        /// <summary>
        /// Raises the <see cref="E:IsActiveChanged" /> event.
        /// </summary>
        protected virtual void RaiseIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);

            // Every switch to active reloads the diaries. Deactivation raises the event but does
            // not load.
            if (IsActive)
            {
                LoadDiaries.Execute(null);
            }
        }
        public event EventHandler IsActiveChanged;
    }


}
