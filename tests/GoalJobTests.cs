using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MeldeNo.Backend;
using MeldeNo.Services;
using PhoneHost;
using TalmeTix.SDK.GraphQL;
using Xunit;

namespace MeldeNo.Tests
{
    // J10-J15 and J28: goals, rewards and notifications, for a new account.
    public class GoalJobTests
    {
        /// <summary>
        /// Static and shared by all tests. With parallel test runs disabled, each test's SignIn
        /// sets it before anything reads it.
        /// </summary>
        private static string email;

        // A new account, past the booster welcome popup the diary tab opens for it.
        private static void SignIn()
        {
            email = AppHarness.SignIn();
            // Closing the popup only when it is shown keeps this working either way.
            if (AppHarness.Shown().Contains("popup BoosterIntroPopupPage"))
                AppHarness.Do("back");
        }

        /// <summary>
        /// Filters the Store's goals by the id of the first user with the current email.
        /// </summary>
        private static List<UserGoal> Goals() =>
            AppHarness.Store.Goals.Where(g => g.UserId == AppHarness.Store.Users.First(u => u.Email == email).Id).ToList();

        // A goal added (and met) through the app's goal service, as the add page and the detail page send it.
        private static UserGoal AddGoal(int availableGoalId, string title, string how, string often = null, bool met = false)
        {
            // The details mirror the add page's questions in order. The frequency question is
            // added only when often is given, as for goals whose page has no HOW OFTEN question.
            var details = new List<UserGoalDetailType>
            {
                new UserGoalDetailType { Question = "What do you want to do?", Response = title },
                new UserGoalDetailType { Question = "How do you want to do it?", Response = how }
            };
            if (often != null)
                details.Add(new UserGoalDetailType { Question = "How often do you want do to it?", Response = often });
            // The service call runs via Task.Run, and Result blocks the test until it completes;
            // the call must report success.
            Assert.True(Task.Run(() => new GoalService().InsertGoalAsync(details, availableGoalId)).Result);
            // The newly added goal is taken to be the last of the user's goals in the Store.
            var goal = Goals().Last();
            // With met set, the goal is marked complete through the service, so it lists under
            // Achieved.
            if (met)
                Assert.True(Task.Run(() => new GoalService().SetGoalCompleteAsync(goal.Id)).Result);
            return goal;
        }

        // A diary day saved through the app's diary service, as the diary edit page saves it.
        private static bool SaveActiveMinutes(DateTime day, decimal minutes) =>
            Task.Run(() => new DiaryService().InsertTodaysDiariesAsync(new[] { new UserDiaryInput { Behaviour = EBehaviour.Exercise, BehaviourType = EBehaviourType.ActivityMinutes, Value = minutes } }, day)).Result;

        // Taps the list item whose first label holds the text.
        private static void TapItem(string text) => AppHarness.Do($"tap {AppHarness.Line(text) - 1}");

        private static void Pick(string picker, string answer)
        {
            // The printed picker line lists its options after '(' separated by " | ".
            var line = AppHarness.Shown().Split('\n').First(l => l.Contains($"picker \"{picker}\""));
            // Matching the quoted answer stops it from matching a longer option that contains the
            // same words. If no option matches, FindIndex gives -1.
            var index = line.Substring(line.IndexOf('(')).Split(" | ").ToList().FindIndex(o => o.Contains($"\"{answer}\""));
            AppHarness.Do($"pick {AppHarness.Line($"picker \"{picker}\"")} {index}");
        }

        [Fact]
        public void J10_GoalsTabListsTheServersGoalsByInProgressAndAchieved()
        {
            SignIn();
            AppHarness.Do("tab 3");
            Assert.Contains("No goal added. Please add a goal!", AppHarness.Shown());
            AppHarness.Tap("button \"Achieved\"");
            Assert.Contains("No achieved goal yet!", AppHarness.Shown());

            // One goal in progress with a frequency, and one met goal without a frequency.
            AddGoal(1, "Be active for 60 minutes a day", "Play a sport", "Every day");
            AddGoal(5, "Stay alcohol-free", "Say no to friends", met: true);
            // Leaving the tab and coming back makes the list show the goals added through the
            // service.
            AppHarness.Do("tab 1");
            AppHarness.Do("tab 3");
            var screen = AppHarness.Shown();
            Assert.Contains("label \"Be active for 60 minutes a day\"", screen);
            Assert.Contains("label \"Play a sport\"", screen);
            Assert.DoesNotContain("Stay alcohol-free", screen);
            AppHarness.Tap("button \"Achieved\"");
            screen = AppHarness.Shown();
            Assert.Contains("label \"Stay alcohol-free\"", screen);
            Assert.DoesNotContain("Be active", screen);
        }

        [Fact]
        public void J11_AddAGoalWithOtherTextSavesItOnTheServerAndListsIt()
        {
            SignIn();
            AppHarness.Do("tab 3");
            AppHarness.Tap("image-button ic_add.png");
            TapItem("label \"Exercise\"");
            Assert.Contains("(AddNewGoalPage)", AppHarness.Shown());
            // Save starts disabled on the add page.
            Assert.Contains("button \"Save\" (disabled)", AppHarness.Shown());
            Pick("Choose a goal", "Be active for 60 minutes a day");
            // Choosing Other opens an entry popup. Saving it empty raises an alert, which is read
            // from Platform.DialogText and dismissed with Ok.
            Pick("Choose how", "Other");
            Assert.Contains("popup EntryPopupPage", AppHarness.Shown());
            AppHarness.Tap("button \"Save\"");
            Assert.Equal("ALERT \"\" \"Cannot save empty text\" buttons: [Ok]", Platform.DialogText);
            AppHarness.Do("answer Ok");
            AppHarness.Do($"type {AppHarness.Line("entry \"your answer\"")} Swim laps");
            AppHarness.Tap("button \"Save\"");
            Pick("Choose how often", "3 times a week");
            AppHarness.Tap("button \"Save\"");

            var goal = Assert.Single(Goals());
            Assert.Equal(1, goal.AvailableGoalId);
            // Stored details keep the order goal, how and how often, with the typed text in place
            // of Other.
            Assert.Equal(new[] { "Be active for 60 minutes a day", "Swim laps", "3 times a week" }, goal.UserGoalDetails.Select(d => d.Response));
            Assert.Contains("(GoalsPage)", AppHarness.Shown());
            Assert.Contains("label \"Swim laps\"", AppHarness.Shown());

            // How often picked before how: Save is ready once both are chosen.
            AppHarness.Tap("image-button ic_add.png");
            // In this second pass the frequency is picked before the method.
            TapItem("label \"Exercise\"");
            Pick("Choose a goal", "Be active for 60 minutes a day");
            Pick("Choose how often", "Every day");
            Pick("Choose how", "Play a sport");
            Assert.Contains("button \"Save\"", AppHarness.Shown());
            Assert.DoesNotContain("button \"Save\" (disabled)", AppHarness.Shown());
        }

        [Fact]
        public void J12_GoalDetailShowsTheAnswersAndGoalMetMovesItToAchieved()
        {
            SignIn();
            var goal = AddGoal(2, "Eat 2 pieces of fruit a day", "Fruit as a snack", "Every day");
            AppHarness.Do("tab 3");
            TapItem("label \"Eat 2 pieces of fruit a day\"");
            var screen = AppHarness.Shown();
            Assert.Contains("label \"Diet\"", screen);
            Assert.Contains("label \"Fruit as a snack\"", screen);
            Assert.Contains("label \"Every day\"", screen);
            // The goal object came from the Store's list, so the AchieveDate set by this tap is
            // read straight from it.
            AppHarness.Tap("button \"Goal met\"");

            Assert.NotNull(goal.AchieveDate);
            Assert.Contains("No goal added. Please add a goal!", AppHarness.Shown());
            AppHarness.Tap("button \"Achieved\"");
            Assert.Contains("label \"Eat 2 pieces of fruit a day\"", AppHarness.Shown());
        }

        [Fact]
        public void J13_UpdateFillsTheAddPageWithTheGoalsAnswersAndSavesTheChange()
        {
            SignIn();
            var goal = AddGoal(3, "Go to bed on time", "Read a book", "Every night");
            AppHarness.Do("tab 3");
            TapItem("label \"Go to bed on time\"");
            AppHarness.Tap("button \"Update\"");
            // A "how" that is not among the options comes back as "Other" with its text.
            var screen = AppHarness.Shown();
            // The update page must preselect each saved answer, with an unlisted method shown as
            // Other plus its text.
            Assert.Contains("picker \"Choose a goal\" = \"Go to bed on time\"", screen);
            Assert.Contains("picker \"Choose how\" = \"Other\"", screen);
            Assert.Contains("label \"Read a book\"", screen);
            Assert.Contains("picker \"Choose how often\" = \"Every night\"", screen);
            // Only the frequency changes; the same Store goal's details are then checked in the
            // same order.
            Pick("Choose how often", "On school nights");
            AppHarness.Tap("button \"Save\"");

            Assert.Equal(new[] { "Go to bed on time", "Read a book", "On school nights" }, goal.UserGoalDetails.Select(d => d.Response));
            Assert.Contains("(GoalsPage)", AppHarness.Shown());
        }

        [Fact]
        public void J14_DeletingAnAchievedGoalRemovesItOnTheServerAndFromTheList()
        {
            SignIn();
            AddGoal(6, "Stay smoke-free", "Ask for support", met: true);
            AppHarness.Do("tab 3");
            AppHarness.Tap("button \"Achieved\"");
            TapItem("label \"Stay smoke-free\"");
            // An achieved goal's detail page offers no Goal met button.
            Assert.DoesNotContain("button \"Goal met\"", AppHarness.Shown());
            AppHarness.Tap("button \"Delete goal\"");

            // Deleting must remove the goal from the Store, not just from the list.
            Assert.Empty(Goals());
            Assert.Contains("(GoalsPage)", AppHarness.Shown());
            Assert.DoesNotContain("Stay smoke-free", AppHarness.Shown());
        }

        [Fact]
        public void J15_RewardsTabCountsTheMedalsOfTheSavedDiaryDaysWithDetailAndRules()
        {
            SignIn();
            // Three days in a row of 60+ active minutes: bronze on each, silver on the third.
            var today = DateTime.Today;
            // Each of the three days before today is saved with 75 minutes through the diary
            // service; every save must succeed.
            foreach (var day in new[] { today.AddDays(-3), today.AddDays(-2), today.AddDays(-1) })
                Assert.True(SaveActiveMinutes(day, 75));
            AppHarness.Do("tab 4");
            // The grid's printed text joins icon, name and three counts. Physical activity is
            // expected as 3 / 1 / 0, and diet as all zeros.
            Assert.Contains("tappable Grid \"ic_physical_activity.png / PHYSICAL ACTIVITY / 3 / 1 / 0\"", AppHarness.Shown());
            Assert.Contains("tappable Grid \"ic_diet.png / DIET / 0 / 0 / 0\"", AppHarness.Shown());

            AppHarness.Tap("tappable Grid \"ic_physical_activity.png");
            var screen = AppHarness.Shown();
            Assert.Contains("(RewardDetailPage)", screen);
            // Dates print as dd/MM/yy. Yesterday's date appears twice, once for each medal earned
            // that day.
            Assert.Contains($"label \"{today.AddDays(-2):dd/MM/yy}\"", screen);
            Assert.Equal(2, screen.Split('\n').Count(l => l.Contains($"label \"{today.AddDays(-1):dd/MM/yy}\"")));
            Assert.Contains("label \"No reward achieved\"", screen);
            AppHarness.Do("back");

            // Tapping the icon itself, not the grid, opens the reward info popup.
            AppHarness.Tap("image ic_physical_activity.png");
            Assert.Contains("popup RewardInfoPopupPage", AppHarness.Shown());
            Assert.Contains("Earnt by meeting the guidelines for a particular behaviour for 3 days in a row", AppHarness.Shown());
        }

        [Fact]
        public void J28_ViewAllOpensTheSampleNotificationsAndShowAllTheNotificationPage()
        {
            SignIn();
            AppHarness.Do("tab 4");
            // View all opens a popup of sample notifications. See all notifications must close it
            // and open NotificationPage with every listed switch on.
            AppHarness.Tap("button \"View all\"");
            Assert.Contains("popup NotificationPopupPage", AppHarness.Shown());
            Assert.Contains("label \"Goal achieved - Check out your new badge\"", AppHarness.Shown());
            AppHarness.Tap("button \"See all notifications\"");

            Assert.Contains("(NotificationPage)", AppHarness.Shown());
            Assert.DoesNotContain("-- popup", AppHarness.Shown());
            foreach (var name in new[] { "Step counting", "Diary reminders", "Goal reminders", "Achievements badges" })
                Assert.Contains($"switch \"{name}\" on", AppHarness.Shown());
        }

        [Fact]
        public void AGoalWithoutAFrequencyQuestionSavesWithTheAnswerAlone()
        {
            SignIn();
            AppHarness.Do("tab 3");
            AppHarness.Tap("image-button ic_add.png");
            TapItem("label \"Alcohol\"");
            Pick("Choose a goal", "Stay alcohol-free");
            // The alcohol goal shows no HOW OFTEN section, so only two details are stored.
            Assert.DoesNotContain("HOW OFTEN", AppHarness.Shown());
            Pick("Choose how", "Choose a soft drink");
            AppHarness.Tap("button \"Save\"");

            Assert.Equal(new[] { "Stay alcohol-free", "Choose a soft drink" }, Assert.Single(Goals()).UserGoalDetails.Select(d => d.Response));
        }

        [Fact]
        public void DeletingAGoalTheServerNoLongerHasShowsItsError()
        {
            SignIn();
            var goal = AddGoal(4, "Less than 2 hours of screen time", "Play outside", "On weekends", met: true);
            AppHarness.Do("tab 3");
            AppHarness.Tap("button \"Achieved\"");
            TapItem("label \"Less than 2 hours of screen time\"");
            // The goal is removed from the Store while its detail page is open. Delete must then
            // show the error alert and stay on GoalDetailPage.
            AppHarness.Store.Goals.Remove(goal);
            AppHarness.Tap("button \"Delete goal\"");

            Assert.Equal("ALERT \"\" \"This goal does not exist\" buttons: [Ok]", Platform.DialogText);
            Assert.Contains("(GoalDetailPage)", AppHarness.Shown());
        }
    }
}
