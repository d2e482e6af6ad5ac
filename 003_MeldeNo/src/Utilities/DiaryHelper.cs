/*
 * Scores one diary entry against a fixed threshold for its behaviour type, returning 1 when the
 * logged value meets it and 0 otherwise. The behaviour type selects the rule, and for sleep the
 * user's age selects the band. Missing values and missing or unrecognised behaviour types score 0,
 * so callers can sum results across entries to count guidelines met.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Models;

namespace MeldeNo.Utilities
{
    public static class DiaryHelper
    {
        /// <summary>
        /// The user is read only for sleep entries, where its Age picks the hour band.
        /// </summary>
        public static int GuidelineMetCount(UserDiaryType diaryType, Profile user)
        {
            const int ACTIVITY_MINUTES_MIN = 60;
            const int STEPS_MIN = 2000;
            const int SLEEP_HOURS_MIN = 9;
            const int SLEEP_HOURS_MAX = 11;
            const int SLEEP_HOURS_14_17_MIN = 8;
            const int SLEEP_HOURS_14_17_MAX = 10;
            const int TWO_SERVES = 2;
            const int VEGETABLES_MIN = 5;
            const int SCREEN_MINUTES_MAX = 120;
            const int NONE = 0;

            // Every switch branch assigns this variable, which C# requires before it can be
            // returned.
            int guidelineMetCount;
            var diaryValue = diaryType.Value;

            // A missing value scores 0 even when the behaviour type is set.
            if (diaryValue == null)
                return 0;

            // A missing behaviour type skips the switch and scores 0, and a number with no
            // matching enum case reaches default and also scores 0.
            if (diaryType.BehaviourType != null)
            {
                switch ((EBehaviourType)diaryType.BehaviourType)
                {
                    case EBehaviourType.ActivityMinutes:
                        diaryValue = diaryType.Value;
                        // Minimums are inclusive, so 60 activity minutes scores 1 and 59 scores 0.
                        if (diaryValue >= ACTIVITY_MINUTES_MIN)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.Steps:
                        diaryValue = diaryType.Value;
                        // 2000 steps scores 1 and 1999 scores 0.
                        if (diaryValue >= STEPS_MIN)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.SleepTime:
                        // Only ages 14 to 17 use the 8 to 10 hour band, while 12 to 13 and every
                        // other age use 9 to 11. Example: 11 hours scores 1 at age 13 but 0 at age
                        // 16, and 8 hours scores 1 only at ages 14 to 17.
                        if (user.Age >= 12 && user.Age <= 13)
                        {
                            diaryValue = diaryType.Value;
                            // Both band ends are inclusive, so 9 and 11 hours score 1 and 12
                            // scores 0.
                            if (diaryValue >= SLEEP_HOURS_MIN && diaryValue <= SLEEP_HOURS_MAX)
                                guidelineMetCount = 1;
                            else
                                guidelineMetCount = 0;
                        }
                        else if (user.Age >= 14 && user.Age <= 17)
                        {
                            diaryValue = diaryType.Value;
                            if (diaryValue >= SLEEP_HOURS_14_17_MIN && diaryValue <= SLEEP_HOURS_14_17_MAX)
                                guidelineMetCount = 1;
                            else
                                guidelineMetCount = 0;
                        }
                        else
                        {
                            diaryValue = diaryType.Value;
                            if (diaryValue >= SLEEP_HOURS_MIN && diaryValue <= SLEEP_HOURS_MAX)
                                guidelineMetCount = 1;
                            else
                                guidelineMetCount = 0;
                        }
                        break;
                    case EBehaviourType.Fruits:
                        diaryValue = diaryType.Value;
                        // Fruit needs at least 2 serves, so 2 scores 1 and 1 scores 0.
                        if (diaryValue >= TWO_SERVES)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.Vegetables:
                        diaryValue = diaryType.Value;
                        // 5 vegetable serves scores 1 and 4 scores 0.
                        if (diaryValue >= VEGETABLES_MIN)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.SugaryDrinks:
                        diaryValue = diaryType.Value;
                        // Sugary drinks pass only below TWO_SERVES (2), so 0 or 1 scores 1 and 2
                        // scores 0.
                        if (diaryValue < TWO_SERVES)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.SometimesFoods:
                        diaryValue = diaryType.Value;
                        // Uses the same strict limit as sugary drinks, so 0 or 1 serve scores 1
                        // and 2 or more scores 0.
                        if (diaryValue < TWO_SERVES)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.ScreenTime:
                        diaryValue = diaryType.Value;
                        // Total screen time for under-18s passes at up to SCREEN_MINUTES_MAX (120)
                        // inclusive, so 120 scores 1 and 121 scores 0.
                        if (diaryValue <= SCREEN_MINUTES_MAX)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.AlcoholDrinks:
                        diaryValue = diaryType.Value;
                        // Only an exact zero scores 1, and any other value, including a negative
                        // one, scores 0. Cigarettes below use the same rule.
                        if (diaryValue == NONE)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    case EBehaviourType.Cigarettes:
                        diaryValue = diaryType.Value;
                        if (diaryValue == NONE)
                            guidelineMetCount = 1;
                        else
                            guidelineMetCount = 0;
                        break;
                    default:
                        guidelineMetCount = 0;
                        break;
                }
                return guidelineMetCount;
            }
            return 0;
        }
    }
}
