using System;
using System.Collections.Generic;
using System.Linq;
using MeldeNo.Models;
using MeldeNo.Utilities;
using TalmeTix.SDK.GraphQL;
using Xunit;

namespace MeldeNo.Tests
{
    // J6-J9: the diary tab, its edit page and info popups, and the progress tab.
    public class DiaryJobTests
    {
        /// <summary>
        /// A property rather than a field, so every read prints the current screen.
        /// </summary>
        private static string Screen => AppHarness.Shown();

        // Taps the first line holding text at or after the first line holding anchor.
        private static void Tap(string anchor, string text)
        {
            var lines = Screen.Split('\n');
            // Skip starts at the anchor line, keeping the search inside the anchor's section.
            // FindIndex gives -1 when the anchor is absent, and Skip(-1) then searches from the
            // top. First throws if no line at or after the anchor holds the text.
            var line = lines.Skip(Array.FindIndex(lines, l => l.Contains(anchor))).First(l => l.Contains(text));
            // The number between the first '[' and the first ']' of the found line is passed to
            // the host's tap command.
            AppHarness.Do($"tap {line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1)}");
        }

        // The value line of an edit page row: its name, minus, value, plus.
        private static string Row(string name) => Screen.Split('\n').SkipWhile(l => !l.Contains($"label \"{name}\"")).ElementAt(2);

        // The text of the line after the first line holding anchor.
        private static string After(string anchor)
        {
            var lines = Screen.Split('\n');
            // If the anchor is missing, FindIndex gives -1 and this returns the first line.
            return lines[Array.FindIndex(lines, l => l.Contains(anchor)) + 1];
        }

        // A saved entry for the user on the server, daysBack days before today.
        private static void Saved(string email, int daysBack, string behaviour, string type, double value)
        {
            // Single fails unless exactly one user has the e-mail.
            var user = AppHarness.Store.Users.Single(u => u.Email == email);
            // Written straight into the server-side Store, bypassing the app's diary service;
            // NextId supplies the entry id.
            AppHarness.Store.Diaries.Add(new Backend.DiaryEntry { DiaryId = AppHarness.Store.NextId(), UserId = user.Id, Day = DateTime.Today.AddDays(-daysBack), Behaviour = behaviour, BehaviourType = type, Value = value });
        }

        /// <summary>
        /// The upper-cased short day name of that date in the current culture, used to label series
        /// points; in English a Monday gives "MON".
        /// </summary>
        private static string Day(int daysBack) => DateTime.Today.AddDays(-daysBack).ToString("ddd").ToUpper();

        // The points of the series with that label on the progress card shown, as the host prints them.
        private static string Series(string label) => Screen.Split('\n').Single(l => l.Contains($"series \"{label}\"")).Split($"\"{label}\"")[1].Trim();

        [Fact]
        public void DiaryShowsTodayAndTheSavedDaysWithinAYear()
        {
            var email = AppHarness.SignIn();
            // A new account's first visit to the diary shows BoosterIntroPopupPage, which back
            // closes.
            Assert.Contains("-- popup BoosterIntroPopupPage --", Screen);
            AppHarness.Do("back");

            Assert.Contains("label \"Today\"", Screen);
            // On today the right arrow is expected to be disabled, while the left one is active.
            Assert.Contains("ic_right_inactive.png (disabled)", Screen);
            // An empty day shows six value lines ending in a "-" label.
            Assert.Equal(6, Screen.Split('\n').Count(l => l.EndsWith("label \"-\"")));
            // At least one of the sample quotes must appear on the diary screen.
            Assert.Contains(SampleData.Quotes(), q => Screen.Contains(q.Detail.Trim()));
            Assert.Contains("dorrario_plus_icon.png", Screen);

            // Yesterday gets 75 minutes, 2500 steps, 0 drinks, half a cigarette and 150 minutes of
            // screen time. Below, these are expected as "75", "2.5K", "Alcohol-free", "Just a
            // puff" and "150", with a gold star for activity and a grey one for screen time.
            Saved(email, 1, "EXERCISE", "ACTIVITY_MINUTES", 75);
            Saved(email, 1, "EXERCISE", "STEPS", 2500);
            Saved(email, 1, "ALCOHOL", "ALCOHOL_DRINKS", 0);
            Saved(email, 1, "SMOKING", "CIGARETTES", 0.5);
            Saved(email, 1, "SCREEN_TIME", "SCREEN_TIME", 150);
            // The active left arrow found under the Today label steps back one day.
            Tap("label \"Today\"", "ic_left_active.png");
            Assert.Contains("label \"Yesterday\"", Screen);
            Assert.Contains("ic_star_gold.png", After("ic_physical_activity"));
            Assert.Contains("ic_star_grey.png", After("ic_screen_time"));
            foreach (var shown in new[] { "\"75\"", "\"2.5K\"", "\"150\"", "\"Alcohol-free\"", "\"Just a puff\"" })
                Assert.Contains(shown, Screen);

            Tap("label \"Yesterday\"", "ic_right_active.png");
            // Waits 500 before checking that today no longer shows yesterday's 75.
            AppHarness.Do("wait 500");
            Assert.Contains("label \"Today\"", Screen);
            Assert.DoesNotContain("\"75\"", Screen);

            // Tapping the day label opens a date field. Setting it to one year back must disable
            // the left arrow.
            AppHarness.Do($"tap {AppHarness.Line("label \"Today\"")}");
            AppHarness.Do($"date {AppHarness.Line("date =")} {DateTime.Today.AddYears(-1):yyyy-MM-dd}");
            Assert.Contains("ic_left_inactive.png (disabled)", Screen);

            // After a restart with kept storage, the app opens on DiaryPage and the booster popup
            // does not return.
            AppHarness.Start(keepStorage: true);
            Assert.Contains("(DiaryPage)", Screen);
            Assert.DoesNotContain("BoosterIntroPopupPage", Screen);
        }

        [Fact]
        public void EditPageSavesTheDayAndTheDiaryShowsItAlsoAfterARestart()
        {
            var email = AppHarness.SignIn();
            AppHarness.Do("back");
            AppHarness.Do($"tap {AppHarness.Line("ic_edit_diary")}");
            // One + and then Cancel must leave no entry at all for the user in the Store.
            Tap("MINUTES", "button \"+\"");
            AppHarness.Do($"tap {AppHarness.Line("button \"Cancel\"")}");
            Assert.Contains("(DiaryPage)", Screen);
            var user = AppHarness.Store.Users.Single(u => u.Email == email);
            Assert.DoesNotContain(AppHarness.Store.Diaries, d => d.UserId == user.Id);

            AppHarness.Do($"tap {AppHarness.Line("ic_edit_diary")}");
            // Five + taps on MINUTES and six on STEPS are expected to produce the 60 minutes and
            // 2500 steps checked in the Store below.
            for (var i = 0; i < 5; i++)
                Tap("MINUTES", "button \"+\"");
            for (var i = 0; i < 6; i++)
                Tap("STEPS", "button \"+\"");
            // Minus on an empty FRUIT row leaves it at "-", and nothing is saved for fruit. Plus
            // then minus on SUGARY DRINKS leaves an explicit 0, which is saved.
            Tap("FRUIT", "button \"-\"");
            Tap("SUGARY DRINKS", "button \"+\"");
            Tap("SUGARY DRINKS", "button \"-\"");
            Assert.Contains("label \"0\"", Row("SUGARY DRINKS"));
            Assert.Contains("label \"-\"", Row("FRUIT"));
            // Yes reveals "How many?", whose + gives the saved 1 drink; No to smoking saves 0
            // cigarettes.
            Tap("Did you drink", "button \"Yes\"");
            Assert.Contains("label \"How many?\"", Screen);
            Tap("How many?", "button \"+\"");
            Tap("Did you smoke", "button \"No\"");
            // Moving bedtime from 22:00 to 21:30 is saved as START_SLEEPING 77400 seconds (21.5 ×
            // 3600). The END_SLEEPING value of 28800 is 8 × 3600, or 08:00.
            AppHarness.Do($"time {AppHarness.Line("time = 22:00")} 21:30");
            Tap("HOW DO YOU FEEL", "ic_emoticon_placeholder");
            Tap("HOW ARE YOU FEELING", "item 5");
            Assert.Contains("ic_emotion_5.png", Screen);
            AppHarness.Do($"tap {AppHarness.Line("button \"Save\"")}");

            // Today's saved entries keyed by behaviour type; ToDictionary also fails if a type was
            // saved twice.
            var saved = AppHarness.Store.Diaries.Where(d => d.UserId == user.Id && d.Day == DateTime.Today).ToDictionary(d => d.BehaviourType, d => d.Value);
            Assert.Equal(new Dictionary<string, double?> { ["ACTIVITY_MINUTES"] = 60, ["STEPS"] = 2500, ["SUGARY_DRINKS"] = 0, ["ALCOHOL_DRINKS"] = 1,
                ["CIGARETTES"] = 0, ["START_SLEEPING"] = 77400, ["END_SLEEPING"] = 28800, ["FEELING"] = 5 }, saved);
            // The array is built left to right, so Screen is read before Restarted restarts the
            // app. The same labels must appear both right after saving and after the restart.
            foreach (var screen in new[] { Screen, Restarted() })
            {
                Assert.Contains("(DiaryPage)", screen);
                foreach (var shown in new[] { "label \"60\"", "label \"2.5K\"", "label \"1\"", "label \"Smoke-free\"" })
                    Assert.Contains(shown, screen);
            }
            // Reopening the edit page must show the saved bedtime and emotion.
            AppHarness.Do($"tap {AppHarness.Line("ic_edit_diary")}");
            Assert.Contains("time = 21:30", Screen);
            Assert.Contains("ic_emotion_5.png", Screen);
        }

        /// <summary>
        /// Restarts with kept storage and returns the first screen of the new start.
        /// </summary>
        private static string Restarted()
        {
            AppHarness.Start(keepStorage: true);
            return Screen;
        }

        [Fact]
        public void StarsDietStarsAndEditInfoIconsOpenTheirTextsAndClose()
        {
            AppHarness.SignIn();
            AppHarness.Do("back");

            Tap("ic_sleep", "ic_star");
            Assert.Contains("-- popup DiaryInfoPopupPage --", Screen);
            Assert.Contains(Constants.DiaryInfoItems().Single(i => i.Behaviour == EBehaviour.Sleeping).Description, Screen);
            AppHarness.Do("tap 1");
            Assert.DoesNotContain("-- popup", Screen);

            // The tappable diet grid opens a separate popup, which back closes.
            Tap("ic_diet", "tappable Grid");
            Assert.Contains("-- popup DietInfoPopupPage --", Screen);
            Assert.Contains("label \"SOMETIME FOOD\"", Screen);
            AppHarness.Do("back");
            Assert.DoesNotContain("-- popup", Screen);

            AppHarness.Do($"tap {AppHarness.Line("ic_edit_diary")}");
            // Taps the line just above the SOMETIMES FOODS label, which is expected to open that
            // type's question and description in a popup over the edit page.
            AppHarness.Do($"tap {AppHarness.Line("label \"SOMETIMES FOODS\"") - 1}");
            var info = Constants.BehaviourTypeInfoItems().Single(i => i.BehaviourType == EBehaviourType.SometimesFoods);
            Assert.Contains("-- popup DiaryEditInfoPopupPage --", Screen);
            Assert.Contains(info.Question, Screen);
            Assert.Contains(info.Description, Screen);
            AppHarness.Do("tap 1");
            Assert.DoesNotContain("-- popup", Screen);
            Assert.Contains("(EditDiaryPage)", Screen);
        }

        [Fact]
        public void ProgressTabShowsTheSavedDaysAndReloadsOnADateChange()
        {
            var email = AppHarness.SignIn();
            AppHarness.Do("back");
            // Tab 2 is the progress tab, which shows the not-enough-data text while the account
            // has no entries.
            AppHarness.Do("tab 2");
            Assert.Contains("Not enough data in the selected date range", Screen);

            // Activity minutes on days 20, 2 and 1 back, four food types on day 1, and fruit on
            // day 2.
            Saved(email, 2, "EXERCISE", "ACTIVITY_MINUTES", 90);
            Saved(email, 1, "EXERCISE", "ACTIVITY_MINUTES", 30);
            Saved(email, 20, "EXERCISE", "ACTIVITY_MINUTES", 120);
            foreach (var (type, value) in new[] { ("FRUITS", 2.0), ("VEGETABLES", 5), ("SUGARY_DRINKS", 1), ("SOMETIMES_FOODS", 1) })
                Saved(email, 1, "FOOD", type, value);
            Saved(email, 2, "FOOD", "FRUITS", 3);
            // A start six days back covers days 2 and 1 only. The average is (90 + 30) / 2 = 60,
            // one of the two days meets the guideline, and the series lists the older day first.
            AppHarness.Do($"date {AppHarness.Line("date =")} {DateTime.Today.AddDays(-6):yyyy-MM-dd}");
            Assert.Contains("label \"Exercise\"", Screen);
            Assert.Contains("label \"Average: 60\"", Screen);
            Assert.Contains("label \"Guidelines met: 1\"", Screen);
            Assert.Equal($"{Day(2)}=90 {Day(1)}=30", Series("Activity minutes"));
            AppHarness.Do($"swipe {AppHarness.Line("cards 1/")} left");
            Assert.Contains("label \"Diet\"", Screen);
            Assert.Contains("label \"Average: 2.5\"", Screen);
            Assert.Contains("label \"Guidelines met: 1\"", Screen);

            // Moving the start to 21 days back adds the 120-minute day. The average becomes (120 +
            // 90 + 30) / 3 = 80, and two days now meet the guideline.
            AppHarness.Do($"date {AppHarness.Line("date =")} {DateTime.Today.AddDays(-21):yyyy-MM-dd}");
            // After the date change the cards are at 2 of n, so swiping right returns to the
            // exercise card.
            AppHarness.Do($"swipe {AppHarness.Line("cards 2/")} right");
            Assert.Contains("label \"Average: 80\"", Screen);
            Assert.Contains("label \"Guidelines met: 2\"", Screen);
            Assert.Equal($"{Day(20)}=120 {Day(2)}=90 {Day(1)}=30", Series("Activity minutes"));

            // The card with all behaviours counts the diet guidelines met on each day.
            AppHarness.Do($"swipe {AppHarness.Line("cards 1/")} left");
            AppHarness.Do($"swipe {AppHarness.Line("cards 2/")} left");
            // Day 2 has only a fruit entry and counts 1; day 1's four food entries count 4.
            Assert.Equal($"{Day(2)}=1 {Day(1)}=4", Series("Diet"));
        }

        /// <summary>
        /// The rows pin the thresholds and labels. 60 minutes and 11 hours of sleep earn a star,
        /// but 12 hours does not. 2500 steps prints as 2.5K, a missing value prints "-", and half a
        /// drink prints "A sip" with a star.
        /// </summary>
        [Theory]
        [InlineData(EBehaviourType.ActivityMinutes, 60.0, "60", true)]
        [InlineData(EBehaviourType.Steps, 2500.0, "2.5K", true)]
        [InlineData(EBehaviourType.Steps, null, "-", false)]
        [InlineData(EBehaviourType.SleepTime, 11.0, "11", true)]
        [InlineData(EBehaviourType.SleepTime, 12.0, "12", false)]
        [InlineData(EBehaviourType.SugaryDrinks, 2.0, "2", false)]
        [InlineData(EBehaviourType.AlcoholDrinks, 0.5, "A sip", true)]
        [InlineData(EBehaviourType.Cigarettes, 1.0, "1", false)]
        public void DiaryItemShowsItsValueAndAStarWhenTheGuidelineIsMet(EBehaviourType type, double? value, string label, bool star)
        {
            // Attribute arguments cannot be decimal, so the double data is cast to decimal? here.
            var item = new Diary(new UserDiaryType { BehaviourType = type, Value = (decimal?)value });
            Assert.Equal(label, item.LabelValue);
            Assert.Equal(star ? "ic_star_gold.png" : "ic_star_grey.png", item.StarImage);
        }

        [Theory]
        [InlineData(EBehaviourType.ActivityMinutes, 60.0, 1)]
        [InlineData(EBehaviourType.SleepTime, 12.0, 0)]
        [InlineData(EBehaviourType.Vegetables, 5.0, 1)]
        [InlineData(EBehaviourType.ScreenTime, 121.0, 0)]
        [InlineData(EBehaviourType.Cigarettes, 0.0, 1)]
        public void ProgressCountsADayWhenItsGuidelineIsMet(EBehaviourType type, double value, int met)
        {
            // Each case checks one day's value against a profile aged 13; the result is 1 when the
            // guideline is met and 0 otherwise.
            Assert.Equal(met, DiaryHelper.GuidelineMetCount(new UserDiaryType { BehaviourType = type, Value = (decimal)value }, new Profile { Age = 13 }));
        }
    }
}
