/*
 * Turns one diary record from the GraphQL layer into a bindable entry, copying only the fields the
 * record has, and derives two display values from it. The first is a text label for the amount;
 * the second is a star image name saying whether the amount met a fixed target for its behaviour
 * type. LabelValue is computed on each read from Value and BehaviourType, which is why the Value
 * setter notifies for both. The star is chosen once, in the constructor, from the raw record, and
 * the sleep rule reads an age from a ProfileService that each Diary creates for itself.
 */
using System;
using System.Globalization;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Extensions;
using MeldeNo.Utilities;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Diary : BindableBase
    {
        #region private
        private double? value;
        /// <summary>
        /// Created with each Diary. GetStarImage reads the sleep rule's age from it, and because
        /// this instance is private, the age is whatever the service's constructor supplies.
        /// </summary>
        readonly ProfileService _profileService = new ProfileService();
        #endregion
        public Diary () {}
        /// <summary>
        /// Fields missing from the record keep their defaults: 0, the enum's zero value, or
        /// DateTime.MinValue. StarImage is set in both branches, so a Diary built this way always
        /// has one; the parameterless constructor leaves it null.
        /// </summary>
        public Diary (UserDiaryType diaryType)
        {
            if ( diaryType.DiaryId.HasValue)
                DiaryId = diaryType.DiaryId.Value;

            if ( diaryType.Behaviour.HasValue)
                Behaviour = diaryType.Behaviour.Value;

            if ( diaryType.BehaviourType.HasValue)
                BehaviourType = diaryType.BehaviourType.Value;

            if ( diaryType.Date.HasValue)
                Registered = diaryType.Date.Value;
            
            if ( diaryType.Value.HasValue)
            {
                // Stored through the Value setter, so change notifications for Value and
                // LabelValue already fire during construction.
                Value = (double?) diaryType.Value.Value;
                StarImage = GetStarImage(diaryType);
            }
            else
            {
                StarImage = EStarImage.Empty.GetDescription();
            }
        }
        public int DiaryId { get; set; }
        /// <summary>
        /// Neither constructor sets Title; callers assign it.
        /// </summary>
        public string Title { get; set; }
        public EBehaviour Behaviour { get; set; }
        public EBehaviourType BehaviourType { get; set; }
        /// <summary>
        /// Also raises a change for LabelValue, since that label is derived from Value. It notifies
        /// on every set, even when the number is unchanged.
        /// </summary>
        public double? Value
        {
            get => value;
            set
            {
                this.value = value;
                RaisePropertyChanged("Value");
                RaisePropertyChanged("LabelValue");
            }
        }

        /// <summary>
        /// Checks run in order: no value gives "-", then the special wording for 0 and 0.5 of
        /// alcohol and cigarettes, then steps in thousands. Anything else uses the number's default
        /// string form. For example, cigarettes 0.5 gives "A puff", while cigarettes 1 falls
        /// through to "1".
        /// </summary>
        public string LabelValue
        {
            get
            {
                if ( Equals(Value, null))
                    return "-";

                if (BehaviourType == EBehaviourType.AlcoholDrinks && Value == 0)
                    return "None";
                
                if (BehaviourType == EBehaviourType.AlcoholDrinks && Value == 0.5)
                    return "A sip";
                
                if (BehaviourType == EBehaviourType.Cigarettes && Value == 0)
                    return "None";
                
                if (BehaviourType == EBehaviourType.Cigarettes && Value == 0.5)
                    return "A puff";
                
                if ( BehaviourType == EBehaviourType.Steps)
                    return GetStepsLabel(Value);
                
                return Value.ToString();
            }
        }
        /// <summary>
        /// Taken from the record's Date; stays DateTime.MinValue when the record has none.
        /// </summary>
        public DateTime Registered { get; set; }
        
        public string StarImage { get; set; }
        
        /// <summary>
        /// Divides by 1000 and formats with the invariant culture, so the decimal separator is
        /// always a dot: 2500 steps gives "2.5K" and 12000 gives "12K". Null gives "-".
        /// </summary>
        private string GetStepsLabel(double? value)
        {
            if (value.HasValue)
            {
                return Convert.ToString(value / 1000, CultureInfo.InvariantCulture) + "K";
            }
            return "-";
        }
        
        /// <summary>
        /// Returns the description of Full when the amount meets the target for its behaviour type,
        /// and of Empty otherwise, including when Value or BehaviourType is null or the type has no
        /// case. Targets are minimums for activity minutes (60), steps (2000), fruit (2) and
        /// vegetables (5), and maximums for the rest. Sugary drinks, sometimes foods and screen
        /// time (120) pass at the limit itself. Alcohol and cigarettes need strictly less than 1,
        /// so 0.5 earns a star and 1 does not.
        /// </summary>
        public string GetStarImage(UserDiaryType diaryType)
        {
            const int minuteMin = 60;
            const int stepsMin = 2000;
            const int fruitMin = 2;
            const int vegMin = 5;
            const int sleepMinLow = 9;
            const int sleepMaxLow = 11;
            const int sleepMinMed = 8;
            const int sleepMaxMed = 10;
            const int screenMinMax = 120;
            const int maxM= 1;
            
            if(diaryType.Value == null)
                return EStarImage.Empty.GetDescription();

            // Fetched before the switch, so every behaviour type reads the profile, though only
            // SleepTime uses its age.
            Profile profile = _profileService.GetProfile();
            
            if (diaryType.BehaviourType != null)
                switch (diaryType.BehaviourType.Value)
                {
                    case EBehaviourType.ActivityMinutes:
                        if (diaryType.Value >= minuteMin) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.Steps:
                        if (diaryType.Value >= stepsMin) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.Fruits:
                        if (diaryType.Value >= fruitMin) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.Vegetables:
                        if (diaryType.Value >= vegMin) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.SugaryDrinks:
                        if (diaryType.Value <= maxM) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.SometimesFoods:
                        if (diaryType.Value <= maxM) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.SleepTime:
                        // Sleep bands depend on age: 12–13 needs 9–11 hours, 14–17 needs 8–10; any
                        // other age never earns a star.
                        if(profile.Age >= 12 && profile.Age <= 13) 
                        {
                            // Both ends are inclusive: 9 and 11 hours earn a star, and 11.5 does
                            // not.
                            if(diaryType.Value >= sleepMinLow && diaryType.Value <= sleepMaxLow) return EStarImage.Full.GetDescription();
                            return EStarImage.Empty.GetDescription();
                        }
                        
                        if(profile.Age >= 14 && profile.Age <= 17) 
                        {
                            if(diaryType.Value >= sleepMinMed && diaryType.Value <= sleepMaxMed) return EStarImage.Full.GetDescription();
                            return EStarImage.Empty.GetDescription();
                        }
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.ScreenTime:
                        if (diaryType.Value <= screenMinMax) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.AlcoholDrinks: 
                        if (diaryType.Value < maxM) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                    
                    case EBehaviourType.Cigarettes:
                        if (diaryType.Value < maxM) return EStarImage.Full.GetDescription();
                        return EStarImage.Empty.GetDescription();
                }
            return EStarImage.Empty.GetDescription();
        }
    }
}
