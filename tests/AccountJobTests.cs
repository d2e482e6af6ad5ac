using System;
using System.IO;
using System.Linq;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.ViewModels;
using PhoneHost;
using TalmeTix.SDK.GraphQL;
using Xunit;

namespace MeldeNo.Tests
{
    // Account, profile, settings and the menu's own pages (issue 8: J0-J5, J16-J18, J25-J27).
    public class AccountJobTests
    {
        /// <summary>
        /// Finds the screen line described as entry "&lt;entry&gt;" through AppHarness.Line and
        /// sends a type command to that line. Tests pass an empty text to empty a field, as J2 does
        /// for the school code and J16 for the answer.
        /// </summary>
        private static void Type(string entry, string text) => AppHarness.Do($"type {AppHarness.Line($"entry \"{entry}\"")} {text}");

        /// <summary>
        /// Reads a stored value through a new StorageService, blocking on Result. The tests take
        /// null to mean the key was cleared.
        /// </summary>
        private static string Stored(string key) => new StorageService().Get(key).Result;

        /// <summary>
        /// Reads back the profile the app saved under the key "profile".
        /// </summary>
        private static Profile StoredProfile() => (Profile)new StorageService().Get<Profile>("profile").Result;

        /// <summary>
        /// The account record on the test server. Single fails the test if no record, or more than
        /// one, has this address.
        /// </summary>
        private static MeldeNo.Backend.User ServerUser(string email) => AppHarness.Store.Users.Single(u => u.Email == email);

        /// <summary>
        /// The message must appear in quotes inside the dialog text. The dialog is then answered
        /// with Ok so that the next step acts on the page. When no dialog is open, the text "(no
        /// dialog)" makes the check fail with a readable value.
        /// </summary>
        private static void AssertAlert(string message)
        {
            Assert.Contains($"\"{message}\"", Platform.DialogText ?? "(no dialog)");
            AppHarness.Do("answer Ok");
        }

        /// <summary>
        /// Menu pages are reached from the fifth tab by tapping the item's label.
        /// </summary>
        private static void OpenMenu(string item)
        {
            AppHarness.Do("tab 5");
            AppHarness.Tap($"label \"{item}\"");
        }

        // Fills the register page reached from the login page, as a new user does.
        private static void RegisterThroughPage(string email, string password = "pw1")
        {
            // Start is called without keepStorage. The fields are filled but Register is not
            // tapped, so callers can check the form's messages first.
            AppHarness.Start();
            AppHarness.Tap("button \"Register\"");
            Type("Firstname", "Bob");
            Type("Lastname", "Ray");
            Type("Email", email);
            Type("Password", password);
            Type("Repeat password", password);
            Type("School code", "S1");
        }

        // A new account signed in, with the one-time TalmeTix+ intro popup closed.
        private static string SignIn()
        {
            var email = AppHarness.SignIn();
            // Back is sent only when a popup is on top, so a sign-in that shows no popup is left
            // as it is.
            if (Platform.TopPopup != null)
                AppHarness.Do("back");
            return email;
        }

        // What the app opened through Xamarin.Essentials (printed as "OPEN ...") while tapping the line.
        private static string Opens(string text)
        {
            // Console.Out is swapped for a StringWriter only for the tap and restored in finally.
            // A failing tap therefore does not leave later output captured.
            var old = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try { AppHarness.Tap(text); }
            finally { Console.SetOut(old); }
            return printed.ToString();
        }

        /// <summary>
        /// The N format writes the Guid as 32 hex digits with no hyphens, giving a new address on
        /// every call.
        /// </summary>
        private static string NewEmail() => $"user{Guid.NewGuid():N}@example.org";

        // --- Jobs ---

        [Fact]
        public void J0_ResumeOpensTheTabsAndAnOtherVersionWipesStorage()
        {
            SignIn();

            // Restarting with storage kept resumes the session and goes straight to the diary.
            AppHarness.Start(keepStorage: true);
            Assert.Contains("(DiaryPage)", AppHarness.Shown());

            // Storing a different version string under APP_VERSION_KEY makes the next start go to
            // login, with bearer and profile both gone.
            new StorageService().SaveAsync("APP_VERSION_KEY", "2.3.3").Wait();
            AppHarness.Start(keepStorage: true);
            Assert.Contains("(LoginPage)", AppHarness.Shown());
            Assert.Null(Stored("bearer"));
            Assert.Null(Stored("profile"));
        }

        [Fact]
        public void J1_LogInNeedsBothFieldsAndTheRightPassword()
        {
            AppHarness.Start();
            var email = NewEmail();
            // Registers through the service on a pool thread, blocking on Result, so the account
            // exists without using the register page.
            Assert.True(System.Threading.Tasks.Task.Run(() => new UserService().RegisterGraphQLAsync("Ann", "Lee", email, "secret")).Result);

            Type("Email", email);
            // With only Email filled, Sign in stays disabled; both fields are needed.
            Assert.Contains("button \"Sign in\" (disabled)", AppHarness.Shown());
            Type("Password", "wrong");
            AppHarness.Tap("button \"Sign in\"");
            AssertAlert("Email or password is incorrect");
            Assert.Contains("(LoginPage)", AppHarness.Shown());

            Type("Password", "secret");
            AppHarness.Tap("button \"Sign in\"");
            // A newly registered account has no avatar yet, so signing in leads to the avatar page
            // rather than the diary.
            Assert.Contains("(AvatarPage)", AppHarness.Shown());
        }

        [Fact]
        public void J2_RegisterChecksTheFormAndTheNewAccountLogsIn()
        {
            var email = NewEmail();
            // Starts with a malformed address to bring up the validation label. Each later step
            // breaks one more rule and then restores it: first a mismatched repeat password, then
            // an empty school code, and both keep Register disabled.
            RegisterThroughPage("bob-at");
            Assert.Contains("label \"Enter a valid email address.\"", AppHarness.Shown());
            Type("Email", email);
            Type("Repeat password", "other");
            Assert.Contains("label \"Passwords are not identical.\"", AppHarness.Shown());
            Assert.Contains("button \"Register\" (disabled)", AppHarness.Shown());
            Type("Repeat password", "pw1");
            Type("School code", "");
            Assert.Contains("button \"Register\" (disabled)", AppHarness.Shown());
            Type("School code", "S1");

            AppHarness.Tap("button \"Register\"");
            Assert.Contains("(ThankYouPage)", AppHarness.Shown());
            Assert.Equal("Bob", ServerUser(email).Firstname);

            // The sign in label on the thank-you page leads back to login, where the new account
            // can sign in.
            AppHarness.Tap("label \"sign in\"");
            Type("Email", email);
            Type("Password", "pw1");
            AppHarness.Tap("button \"Sign in\"");
            Assert.Contains("(AvatarPage)", AppHarness.Shown());

            // The same address again: the server's refusal is shown and the form stays.
            RegisterThroughPage(email);
            AppHarness.Tap("button \"Register\"");
            AssertAlert("An account with this e-mail already exists");
            Assert.Contains("(RegisterPage)", AppHarness.Shown());
        }

        [Fact]
        public void J3_ResendSendsTheActivationMailAgain()
        {
            var email = NewEmail();
            RegisterThroughPage(email);
            AppHarness.Tap("button \"Register\"");

            // Registering sent the first activation mail and Resend sends a second, hence the
            // count of 2.
            AppHarness.Tap("button \"Resend\"");
            AssertAlert("Sent");
            Assert.Equal(2, AppHarness.Store.Mails.Count(m => m.To == email && m.Kind == "activation"));
        }

        [Fact]
        public void J4_ForgottenPasswordOpensTheSiteAndTheProfilePageSendsTheReset()
        {
            AppHarness.Start();
            // The forgotten-password button opens a website rather than a page inside the app.
            Assert.Contains("OPEN https://wellness-portal.example/forgot-your-password.aspx", Opens("button \"Forgot password?\""));

            var email = SignIn();
            OpenMenu("Profile");
            AppHarness.Tap("tappable Grid \"PASSWORD");
            // A malformed address is refused with an alert before any mail is sent.
            Type("Email", "nope");
            AppHarness.Tap("button \"Reset\"");
            AssertAlert("Enter a valid email address");

            Type("Email", email);
            AppHarness.Tap("button \"Reset\"");
            AssertAlert("Password reset sent, please check your email to reset");
            Assert.Contains(AppHarness.Store.Mails, m => m.To == email && m.Kind == "password reset");
        }

        [Fact]
        public void J5_AvatarChosenFromBannerAndProfileIsSavedAndShown()
        {
            var email = SignIn();
            // An account from SignIn starts with ANNA on the server, shown as the ic_anna banner
            // image.
            Assert.Equal("ANNA", ServerUser(email).Avatar);
            // Tapping the banner image opens the chooser. Picking the seb icon and saving updates
            // both the banner and the server record to SEB.
            AppHarness.Tap("image ic_anna");
            AppHarness.Tap("image ic_seb_icon.png");
            AppHarness.Tap("button \"Save\"");
            Assert.Contains("image ic_seb (tap)", AppHarness.Shown());
            Assert.Equal("SEB", ServerUser(email).Avatar);

            OpenMenu("Profile");
            AppHarness.Tap("tappable Grid \"BUDDY");
            Assert.Contains("label \"Seb\"", AppHarness.Shown());
            // The BUDDY row shows the current buddy. Saving another one returns to the profile
            // page and updates both the server record and the stored profile.
            AppHarness.Tap("image ic_izzy_icon.png");
            AppHarness.Tap("button \"Save\"");
            Assert.Contains("(ProfilePage)", AppHarness.Shown());
            Assert.Equal("IZZY", ServerUser(email).Avatar);
            Assert.Equal(EAvatar.Izzy, StoredProfile().EAvatar);

            // Tab 1 shows the avatar chosen on the profile page.
            AppHarness.Do("tab 1");
            Assert.Contains("image ic_izzy (tap)", AppHarness.Shown());
        }

        [Fact]
        public void J16_EditedProfileValueIsShownAndReachesTheServer()
        {
            var email = SignIn();
            OpenMenu("Profile");
            AppHarness.Tap("tappable Grid \"AGE");
            Assert.Contains("(EditPage)", AppHarness.Shown());
            // An emptied answer is refused with an alert. The value 14 then appears in the AGE
            // row, on the server and in the stored profile.
            Type("your answer", "");
            AppHarness.Tap("button \"Save\"");
            AssertAlert("Cannot save empty text");

            Type("your answer", "14");
            AppHarness.Tap("button \"Save\"");
            Assert.Contains("tappable Grid \"AGE / 14", AppHarness.Shown());
            Assert.Equal(14, ServerUser(email).Age);
            Assert.Equal(14, StoredProfile().Age);
        }

        [Fact]
        public void J17_LogoutClearsStorageAndTheNextLoginWorks()
        {
            var email = SignIn();
            // Logout clears bearer and profile. The next sign-in with the same password goes to
            // the diary, because this account already has an avatar.
            OpenMenu("Profile");
            AppHarness.Tap("button \"Logout\"");
            Assert.Contains("(LoginPage)", AppHarness.Shown());
            Assert.Null(Stored("bearer"));
            Assert.Null(Stored("profile"));

            Type("Email", email);
            Type("Password", "secret");
            AppHarness.Tap("button \"Sign in\"");
            Assert.Contains("(DiaryPage)", AppHarness.Shown());
        }

        [Fact]
        public void J18_ReminderSwitchesAreKeptWhenLeavingAndShownOnReturn()
        {
            SignIn();
            OpenMenu("Settings");
            // Each switch sits on the screen line just below its label, hence Line(...) + 1.
            AppHarness.Do($"toggle {AppHarness.Line("label \"Complete your diary reminder\"") + 1}");
            AppHarness.Do($"toggle {AppHarness.Line("label \"Achievements badges\"") + 1}");
            AppHarness.Do("back");
            // HasFlag with two flags holds only when both are set in the stored settings.
            Assert.True(StoredProfile().Settings.HasFlag(ESettings.ReminderDiaryOff | ESettings.AchievementsAchievedOff));

            AppHarness.Tap("label \"Settings\"");
            var screen = AppHarness.Shown();
            // A switch shown on matches its Off flag being set, while the untouched Goal reminders
            // switch stays off.
            Assert.Contains($"[{AppHarness.Line("label \"Complete your diary reminder\"") + 1}] switch on", screen);
            Assert.Contains($"[{AppHarness.Line("label \"Goal reminders\"") + 1}] switch off", screen);
            Assert.Contains($"[{AppHarness.Line("label \"Achievements badges\"") + 1}] switch on", screen);
        }

        [Fact]
        public void J25_EmergencyShowsTheHelplinesAndOpensTheirSites()
        {
            SignIn();
            OpenMenu("Emergency");
            Assert.Contains("label \"13 11 14 (24 hours a day)\"", AppHarness.Shown());
            Assert.Contains("label \"1800 55 1800\"", AppHarness.Shown());
            Assert.Contains("OPEN http://www.lifeline.org.au", Opens("label \"www.lifeline.org.au\""));
            Assert.Contains("OPEN http://www.kidshelpline.com.au", Opens("label \"www.kidshelpline.com.au\""));
        }

        [Fact]
        public void J26_ResourcesOpenTheirWebsites()
        {
            SignIn();
            OpenMenu("Resources");
            Assert.Contains("Positive Choices is an online portal", AppHarness.Shown());
            // The quoted label text must match exactly, including the trailing space in the last
            // one.
            Assert.Contains("OPEN https://talmetix.org.au/login", Opens("label \"TalmeTix\" (tap)"));
            Assert.Contains("OPEN https://positivechoices.org.au/students/", Opens("label \"Positive Choices\" (tap)"));
            Assert.Contains("OPEN https://www.icanquit.com.au/", Opens("label \"iCanQuit\" (tap)"));
            Assert.Contains("OPEN https://headspace.org.au/", Opens("label \"HeadSpace \" (tap)"));
        }

        [Fact]
        public void J27_HelpOpensTheVideoAndTheContactPage()
        {
            SignIn();
            OpenMenu("Help");
            // Here the tap is given only part of the line's text, not a kind and quoted text.
            Assert.Contains("OPEN https://org-site.example/video/app-tutorial.mp4", Opens("please watch this video."));
            Assert.Contains("OPEN https://org-site.example/contact", Opens("please contact us"));
        }

        // --- Rules the jobs rest on ---

        [Fact]
        public void LoginBuildsTheProfileFromTheServerUserAndSendsAnUnsetAvatarToTheAvatarPage()
        {
            AppHarness.Start();
            var email = NewEmail();
            // After registering, the server record is edited directly so that the values login
            // copies are known: age 15, height 170, weight 60.5 and one setting.
            Assert.True(System.Threading.Tasks.Task.Run(() => new UserService().RegisterGraphQLAsync("Ann", "Lee", email, "secret")).Result);
            var user = ServerUser(email);
            user.Age = 15;
            user.Height = 170;
            user.Weight = 60.5;
            user.Settings.Add("REMINDER_DIARY_OFF");

            Type("Email", email);
            Type("Password", "secret");
            AppHarness.Tap("button \"Sign in\"");

            Assert.Contains("(AvatarPage)", AppHarness.Shown());
            var profile = StoredProfile();
            // The profile joins first and last name with a space and keeps no password. Weight
            // becomes the decimal 60.5m.
            Assert.Equal(("Ann Lee", email, null), (profile.Name, profile.Email, profile.Password));
            Assert.Equal((15, 170, 60.5m), (profile.Age, profile.Height, profile.Weight));
            // The server's setting name REMINDER_DIARY_OFF becomes the single flag
            // ReminderDiaryOff.
            Assert.Equal(ESettings.ReminderDiaryOff, profile.Settings);
            // "none" marks the unset avatar, matching the avatar page shown above.
            Assert.Equal("none", profile.AvatarImage);
        }

        [Fact]
        public void EachSettingsSwitchSetsAndClearsOnlyItsOwnBits()
        {
            SignIn();
            OpenMenu("Settings");
            // Sets the properties of the settings page's view model directly, starting from every
            // flag in All.
            var vm = (SettingsPageViewModel)Platform.CurrentPage.BindingContext;
            var start = ESettings.All;
            vm.Settings = start;

            vm.ReceiveRemindersToCompleteDiary = false;
            // Turning off the diary reminder clears exactly two flags, ReminderDiaryOff and
            // ReminderFoodRegistrationOff.
            Assert.Equal(start & ~(ESettings.ReminderDiaryOff | ESettings.ReminderFoodRegistrationOff), vm.Settings);
            vm.UpcomingAndOverdueGoalReminders = false;
            vm.AchievementsBadgeReceived = false;
            vm.TurnOffStepCount = false;
            vm.TurnOffDataCollection = false;
            // With all five switches off, only the three Display flags remain. So All is exactly
            // those three plus the flags the switches own.
            Assert.Equal(ESettings.DisplayDiary | ESettings.DisplayProgress | ESettings.DisplayExercises, vm.Settings);

            vm.UpcomingAndOverdueGoalReminders = true;
            // Turning goal reminders on sets only GoalReminderFrequencyAllDays.
            Assert.Equal(ESettings.DisplayDiary | ESettings.DisplayProgress | ESettings.DisplayExercises | ESettings.GoalReminderFrequencyAllDays, vm.Settings);
            vm.ReceiveRemindersToCompleteDiary = true;
            vm.AchievementsBadgeReceived = true;
            vm.TurnOffStepCount = true;
            vm.TurnOffDataCollection = true;
            // Turning every switch back on restores All, so each switch sets exactly the bits it
            // clears.
            Assert.Equal(start, vm.Settings);

            // Settings stored with data collection turned off show it so on the next visit.
            AppHarness.Do("back");
            AppHarness.Tap("label \"Settings\"");
            Assert.True(((SettingsPageViewModel)Platform.CurrentPage.BindingContext).TurnOffDataCollection);
        }
    }
}
