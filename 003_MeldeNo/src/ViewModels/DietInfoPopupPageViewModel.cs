/*
 * Receives a list of diary entries through navigation parameters, picks one entry each for fruits,
 * vegetables, sugary drinks and sometimes foods, and exposes them as bindable properties; arriving
 * on the page also records an analytics event.
 */
using System.Collections.Generic;
using System.Linq;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Models;
using Prism.Navigation;
using Microsoft.AppCenter.Analytics;

namespace MeldeNo.ViewModels
{
    public class DietInfoPopupPageViewModel : ViewModelBase
    {
        private readonly INavigationService _navigationService;

        private Diary _sugaryDrinksItem;
        private Diary _sometimeFoodItem;
        private Diary _vegItem;
        private Diary _fruitItem;

        public DietInfoPopupPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Without this key the four items keep their current values; the value must be a
            // List<Diary>, or the cast throws.
            if (parameters.ContainsKey("CurrentDiary"))
            {
                SetCurrentDiary((List<Diary>)parameters["CurrentDiary"]);
            }

            // Tracked on every navigation to the page, whether or not a diary list was passed.
            Analytics.TrackEvent("Diet info clicked");
        }

        private void SetCurrentDiary(List<Diary> currentDiary)
        {
            // FirstOrDefault keeps only the first entry of each type and yields null when a type
            // is absent, so bound views must allow null items.
            FruitItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Fruits);
            VegItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.Vegetables);
            SugaryDrinksItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SugaryDrinks);
            SometimeFoodItem = currentDiary.FirstOrDefault(d => d.BehaviourType == EBehaviourType.SometimesFoods);
        }

        public Diary SugaryDrinksItem
        {
            get => _sugaryDrinksItem;
            set => SetProperty(ref _sugaryDrinksItem, value);
        }
        public Diary SometimeFoodItem
        {
            get => _sometimeFoodItem;
            set => SetProperty(ref _sometimeFoodItem, value);
        }
        public Diary VegItem
        {
            get => _vegItem;
            set => SetProperty(ref _vegItem, value);
        }
        public Diary FruitItem
        {
            get => _fruitItem;
            set => SetProperty(ref _fruitItem, value);
        }
    }
}
