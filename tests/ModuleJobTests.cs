/*
 * Drives the app through the AppHarness commands (sign in, tap, type, toggle, back, tab, wait) and
 * checks two things: the rendered screen text, and what the backend store recorded as tokens,
 * tracks, page completions, answers and bookmarks. Most tests begin with OpenDashboard, which
 * signs in a new user and clears the intro and first-visit popups. They then open a module by its
 * dashboard title and step through its pages with Next. Content loads in the background, so every
 * step that changes the screen is followed by Until, which polls the shown text before any
 * assertion reads it. Store rows are tied to the test's user through the content token kept on the
 * user record.
 */
using System.IO;
using System.Linq;
using MeldeNo.Backend;
using PhoneHost;
using Xamarin.Forms;
using Xunit;

namespace MeldeNo.Tests
{
    // The TalmeTix+ content jobs (J19-J24, J29), run through the app against the backend stand-in.
    public class ModuleJobTests
    {
        // Modules and pages load in the background: lets time pass until the screen shows the text.
        private static string Until(string text)
        {
            // Polls at most 50 times with a 100 ms wait each, giving a screen about five seconds
            // to show the text, and stops as soon as it appears.
            for (var i = 0; i < 50 && !AppHarness.Shown().Contains(text); i++)
                AppHarness.Do("wait 100");
            // Asserting after the loop makes a timeout fail with the missing text and the last
            // screen, instead of letting the test go on.
            Assert.Contains(text, AppHarness.Shown());
            // Reads the screen again so callers can assert on, or parse, the same state that
            // satisfied the wait.
            return AppHarness.Shown();
        }

        // A new booster user on the dashboard through the intro popup's "Get started", first-visit popup closed.
        private static User OpenDashboard()
        {
            // SignIn returns the email it used, which is the only way back to this user's record
            // in the store at the end.
            var email = AppHarness.SignIn();
            AppHarness.Tap("button \"Get started\"");
            // Waits for the popup marker first, so that "back" is sent while the first-visit popup
            // is open and dismisses it.
            Until("-- popup BoosterModulePopupPage --");
            AppHarness.Do("back");
            // Waiting for a module tile with its recommended mark makes sure the module list has
            // loaded before the caller taps anything.
            Until("recommended.png / Getting active");
            // Single fails if the email matches no user or several users, so every sign-in must
            // create its own account.
            return AppHarness.Store.Users.Single(u => u.Email == email);
        }

        /// <summary>
        /// Taps the dashboard tile whose text ends in "/ title" and waits for the given heading,
        /// which is either the first page or, when resuming, the last page viewed.
        /// </summary>
        private static void OpenModule(string title, string page)
        {
            // Tile lines list their images, then the title, separated by " / "; the closing quote
            // anchors the match to the end of the title.
            AppHarness.Tap($"/ {title}\"");
            Until($"label \"{page}\"");
        }

        /// <summary>
        /// Moves one page forward and waits for the heading of the page that should follow, so a
        /// wrong page fails the test here.
        /// </summary>
        private static void Next(string page)
        {
            AppHarness.Tap("button \"Next\"");
            Until($"label \"{page}\"");
        }

        /// <summary>
        /// Checks which tiles carry the recommended.png mark, that the content token was stored and
        /// issued by the store, and that a second entry to the dashboard shows no popup.
        /// </summary>
        [Fact]
        public void J19_DashboardShowsTheUserFlowModulesWithTheirMarksAndTheFirstVisitPopupOnce()
        {
            var user = OpenDashboard();

            var screen = AppHarness.Shown();
            Assert.Contains("(ModulesDashboardPage)", screen);
            Assert.Contains("\"setting_scene.png / Setting the scene\"", screen);
            Assert.Contains("\"ic_physical_activity.png / recommended.png / Getting active\"", screen);
            Assert.Contains("\"ic_sleep.png / recommended.png / Sleeping soundly\"", screen);
            Assert.Contains("\"ic_alcohol.png / What about alcohol?\"", screen);
            Assert.Contains("\"ic_cigarette.png / What about smoking?\"", screen);
            // The content token came from the gateway and was stored on the user.
            Assert.StartsWith("gelada-", user.GeladaToken);
            // Finding the token among the store's issued ContentTokens ties the value on the user
            // to one the backend handed out.
            Assert.Contains(user.GeladaToken, AppHarness.Store.ContentTokens);

            // The diary's TalmeTix+ button opens it again, without the first-visit popup.
            AppHarness.Do("back");
            AppHarness.Tap("image-button dorrario_plus_icon.png");
            Until("recommended.png / Getting active");
            // Popup markers have the form "-- popup <PageName> --", so this prefix matches any
            // open popup.
            Assert.DoesNotContain("-- popup", AppHarness.Shown());
            OpenModule("What about smoking?", "The facts");
            // The pager reads current / total, so for this two-page module "1 / 2" means it opened
            // on its first page.
            Assert.Contains("label \"1 / 2\"", AppHarness.Shown());
        }

        [Fact]
        public void J20_WorkingThroughAModuleShowsItsSnippetsTracksThePagesAndCompletesIt()
        {
            var user = OpenDashboard();
            // Leaving the dashboard and taking tab 5's menu label tests a second way into the
            // module list.
            AppHarness.Do("back");
            AppHarness.Do("tab 5");
            AppHarness.Tap("label \"TalmeTix+\"");
            Until("recommended.png / Getting active");

            OpenModule("Setting the scene", "Welcome");
            // The image URL must point at the local backend host and at the content path of the
            // welcome image.
            Assert.Contains("image http://127.0.0.1", AppHarness.Shown());
            Assert.Contains("/s3/meldeno-content/images/welcome.png", AppHarness.Shown());
            Next("About you");
            // Previous followed by Next checks that going back keeps the page order and that
            // forward navigation still works afterwards.
            AppHarness.Tap("button \"Previous\"");
            Until("label \"Welcome\"");
            Next("About you");
            Next("Watch this");
            var screen = AppHarness.Shown();
            Assert.Contains("label \"Small steps every day.\"", screen);
            Assert.Contains("/s3/meldeno-content/videos/intro.mp4", screen);
            Assert.Contains("/s3/meldeno-content/images/welcome.png", screen); // the slider's first image
            // "3 / 3" shows that the module's last page is reached before Complete is tapped.
            Assert.Contains("label \"3 / 3\"", screen);

            AppHarness.Tap("button \"Complete\"");
            // A completed tile gains ic_star_gold.png between its icon and its title, so this wait
            // also covers the completion round trip.
            Until("\"setting_scene.png / ic_star_gold.png / Setting the scene\"");
            // Last takes the newest track for step 701, in case the module was opened more than
            // once.
            var track = AppHarness.Store.Tracks.Last(t => t.Token == user.GeladaToken && t.StepId == 701);
            Assert.NotNull(track.Completed);
            // Completions are linked to the track by id. Distinct collapses the repeat visits
            // caused by Previous and Next, leaving one id per page.
            var pages = AppHarness.Store.PageCompletions.Where(p => p.UserFlowStepTrackId == track.Id && p.Completed != null).Select(p => p.ContentPageId);
            Assert.Equal(new[] { 1001, 1002, 1003 }, pages.Distinct().OrderBy(p => p));
        }

        [Fact]
        public void J20_LeavingAModuleAndComingBackResumesAtTheLastPageViewed()
        {
            OpenDashboard();
            OpenModule("Getting active", "Why move?");
            Next("Try it");
            // Back from inside a module returns to the dashboard, whose page name appears in the
            // screen text.
            AppHarness.Do("back");
            Until("(ModulesDashboardPage)");

            // Passing "Try it" as the expected heading is the actual check that the module reopens
            // at the last page viewed rather than at its first.
            OpenModule("Getting active", "Try it");
            // This module has two pages, so "2 / 2" shows the pager position follows the resumed
            // page as well.
            Assert.Contains("label \"2 / 2\"", AppHarness.Shown());
        }

        [Fact]
        public void J20_InternalLinksInTextGoWhereTheModulePageSendsThem()
        {
            OpenDashboard();
            OpenModule("Reducing screen time", "Screens");
            Next("Swap it");

            // …/content/<module>/<page> of the open module: that page, with Next again.
            AppHarness.Tap("page-1601");
            Until("label \"Screens\"");
            Assert.Contains("label \"1 / 2\"", AppHarness.Shown());
            // Next still working after the link shows the module's position moved, not just what
            // is displayed.
            Next("Swap it");

            // …/content/<module>/<page> of another module.
            AppHarness.Tap("page-2002");
            Until("label \"Bedtime\"");
            Assert.Contains("label \"Sleep\"", AppHarness.Shown());
            // Back returns to the dashboard; reopening the first module then resumes at "Swap it",
            // the last page viewed there.
            AppHarness.Do("back");

            // …/page/goToList: the menu's Go-to list.
            OpenModule("Reducing screen time", "Swap it");
            // The goToList link leaves the module for the bookmark list page.
            AppHarness.Tap("page/goToList");
            Until("(BookmarkPage)");
        }

        [Fact]
        public void J21_AnswersAreSavedOnTheServerAndShownAgain()
        {
            var user = OpenDashboard();
            OpenModule("Setting the scene", "Welcome");
            Next("About you");
            // Line returns the 1-based index of the screen item matching the text, and type and
            // toggle take that index as their target.
            AppHarness.Do($"type {AppHarness.Line("entry \"\"")} Ann");
            AppHarness.Do($"type {AppHarness.Line("editor \"Type your answer here...\"")} More sleep");
            // "Sometimes" is one option of a single-choice question, while "Sleep" and "Screen
            // time" are two picks of a multi-select question.
            AppHarness.Do($"toggle {AppHarness.Line("checkbox \"Sometimes\"")}");
            AppHarness.Do($"toggle {AppHarness.Line("checkbox \"Sleep\"")}");
            AppHarness.Do($"toggle {AppHarness.Line("checkbox \"Screen time\"")}");

            // The test reads the store straight after the last toggle, with no submit and no wait,
            // so answers must be saved as each control changes.
            var answers = AppHarness.Store.Answers.Where(a => a.Token == user.GeladaToken && a.PageId == 1002).ToList();
            Assert.Equal("Ann", answers.Single(a => a.QuestionId == 501).Value["text"]);
            Assert.Equal("More sleep", answers.Single(a => a.QuestionId == 502).Value["text"]);
            // The single-choice answer stores the chosen option's id (302), not its label; Convert
            // accepts whichever numeric type the value arrived as.
            Assert.Equal(302, System.Convert.ToInt32(answers.Single(a => a.QuestionId == 503).Value["questionResponseRadioId"]));
            // The multi-select value is a list, and its count of 2 matches the two checkboxes
            // toggled.
            Assert.Equal(2, ((System.Collections.IList)answers.Single(a => a.QuestionId == 504).Value["selectedAnswers"]).Count);

            AppHarness.Do("back");
            OpenModule("Setting the scene", "About you");
            // Reopening resumes at "About you". The entry's shown value "= "Ann"" proves the
            // answer was fetched back and filled in; Until returns the screen that matched.
            var screen = Until("entry \"\" = \"Ann\"");
            Assert.Contains("editor \"Type your answer here...\" = \"More sleep\"", screen);
            Assert.Contains("checkbox \"Sometimes\" on", screen);
            // The "off" states check that options nobody chose were not switched on when the
            // answers were restored.
            Assert.Contains("checkbox \"Very active\" off", screen);
            Assert.Contains("checkbox \"Sleep\" on", screen);
            Assert.Contains("checkbox \"Diet\" off", screen);
            Assert.Contains("checkbox \"Screen time\" on", screen);
        }

        [Fact]
        public void J21_AnEmptiedTextAnswerIsNotSent()
        {
            var user = OpenDashboard();
            OpenModule("Setting the scene", "Welcome");
            Next("About you");
            var entry = AppHarness.Line("entry \"\"");
            AppHarness.Do($"type {entry} Ann");
            // The second type command carries no text, so it empties the entry.
            AppHarness.Do($"type {entry} ");

            var answers = AppHarness.Store.Answers.Where(a => a.Token == user.GeladaToken && a.QuestionId == 501).ToList();
            Assert.NotEmpty(answers);
            // Every stored answer for the question still reads "Ann", so emptying the field
            // neither overwrote it nor added an empty text.
            Assert.All(answers, a => Assert.Equal("Ann", a.Value["text"]));
        }

        [Fact]
        public void J22_TheBookmarkButtonAddsAndRemovesThePage()
        {
            var user = OpenDashboard();
            OpenModule("Setting the scene", "Welcome");

            // A set bookmark switches the icon to its _fill variant, which is what the wait
            // watches for.
            AppHarness.Tap("image-button icon_bookmark");
            Until("image-button icon_bookmark_fill");
            // Single also proves there is exactly one bookmark for the user, on page 1001, the
            // Welcome page.
            Assert.Equal(1001, AppHarness.Store.Bookmarks.Single(b => b.Token == user.GeladaToken).ContentPageId);

            AppHarness.Tap("image-button icon_bookmark_fill");
            // The trailing newline stops the unfilled icon name from matching icon_bookmark_fill
            // as a prefix.
            Until("image-button icon_bookmark\n");
            Assert.DoesNotContain(AppHarness.Store.Bookmarks, b => b.Token == user.GeladaToken);
        }

        [Fact]
        public void J23_TheGoToListShowsTheBookmarksWithTheirModuleAndOpensThePage()
        {
            OpenDashboard();
            OpenModule("Setting the scene", "Welcome");
            Next("About you");
            AppHarness.Tap("image-button icon_bookmark");
            Until("image-button icon_bookmark_fill");
            // Two backs leave the module and then the dashboard, and tab 5 opens the menu that
            // holds the Go-to list.
            AppHarness.Do("back");
            AppHarness.Do("back");
            AppHarness.Do("tab 5");

            AppHarness.Tap("label \"Go-to list\"");
            // n is the screen index of the first list item; it is used both to reach the item's
            // element and to tap it.
            var n = AppHarness.Line("item 1");
            Until("label \"About you\"");
            var images = new System.Collections.Generic.List<string>();
            // Walks the item's element tree through LogicalChildren and collects every file image
            // name, so the module icon is found however deeply the cell nests it.
            void Collect(Element e) { if (e is Image i && i.Source is FileImageSource f) images.Add(f.File); foreach (var c in e.LogicalChildren) Collect(c); }
            Collect(Screen.Items[n - 1].Element);
            Assert.Contains("setting_scene", images);

            AppHarness.Do($"tap {n}");
            // After the module page opens, waiting for the empty entry waits for the question
            // page's content.
            Until("(ModulesPage)");
            Until("entry \"\"");
            Assert.Contains("label \"About you\"", AppHarness.Shown());
            Assert.Contains("label \"Setting the scene\"", AppHarness.Shown());
        }

        [Fact]
        public void J23_BookmarksKeptOnlyOnThePhoneAreSentToTheServerWhenTheDiaryOpens()
        {
            var user = OpenDashboard();
            var storage = new MeldeNo.Services.StorageService();
            // Writes a BookmarkLegacy list under "Bookmarks" straight into phone storage, standing
            // for bookmarks the server has never seen.
            storage.SaveAsyncAsJson("Bookmarks", new System.Collections.Generic.List<MeldeNo.Models.BookmarkLegacy> { new MeldeNo.Models.BookmarkLegacy("Welcome", 0, 1001) }).Wait();

            // keepStorage: true restarts the app without wiping storage, so the saved list is
            // still there at startup.
            AppHarness.Start(keepStorage: true);
            // Polls, for up to about five seconds, until the "Bookmarks" entry is gone, which the
            // test treats as the sign that the upload finished.
            for (var i = 0; i < 50 && storage.Get("Bookmarks").Result != null; i++)
                AppHarness.Do("wait 100");
            Assert.Equal(1001, AppHarness.Store.Bookmarks.Single(b => b.Token == user.GeladaToken).ContentPageId);
        }

        [Fact]
        public void AnExpiredContentTokenIsRenewed()
        {
            AppHarness.SignIn();
            var auth = new MeldeNo.Services.AuthService(new MeldeNo.Services.UserService());
            // Task.Run puts the async call on a pool thread, so blocking on Result cannot deadlock
            // on the caller's context.
            var old = System.Threading.Tasks.Task.Run(() => auth.GetTokenAsync()).Result;
            // Overwriting the stored userToken with an expiry a day in the past makes the next
            // GetTokenAsync see it as expired.
            new MeldeNo.Services.StorageService().SaveAsyncAsJson("userToken", new MeldeNo.Models.UserToken { Token = old, ExpireAt = System.DateTime.Now.AddDays(-1) }).Wait();

            var renewed = System.Threading.Tasks.Task.Run(() => auth.GetTokenAsync()).Result;
            // A different token that is also among the issued ContentTokens shows GetTokenAsync
            // fetched a new one instead of returning the stored value.
            Assert.NotEqual(old, renewed);
            Assert.Contains(renewed, AppHarness.Store.ContentTokens);
        }

        [Fact]
        public void J24_TheFaqShowsContentPage567()
        {
            OpenDashboard();
            AppHarness.Do("back");
            AppHarness.Do("tab 5");

            // The FAQ opens from a menu label, and its questions appear as plain screen text.
            AppHarness.Tap("label \"FAQ\"");
            Until("What is TalmeTix+?");
            Assert.Contains("Who sees my answers?", AppHarness.Shown());
        }

        [Fact]
        public void J29_AnActivityAppsPageIsHandedToTheWebViewWithTheUsersAppDetails()
        {
            var user = OpenDashboard();
            OpenModule("Getting active", "Why move?");
            Next("Try it");

            // The web view's screen line reads "web view <path>", so the generated HTML file's
            // path is the text after that marker on the first such line.
            var path = Until("web view ").Split('\n').First(l => l.Contains("web view ")).Split("web view ")[1].Trim();
            var html = File.ReadAllText(path);
            // The track for step 702 supplies the id expected as trackingId in the page's details.
            var track = AppHarness.Store.Tracks.Last(t => t.Token == user.GeladaToken && t.StepId == 702);
            // The files from S3 and the app details (token, app, component, module track).
            Assert.Contains("Breathe with the circle", html);
            Assert.Contains("#circle {", html);
            Assert.Contains("function breathe()", html);
            // A literal string match, so the JSON keys must appear in exactly this order, with
            // componentId and trackingId unquoted.
            Assert.Contains($"var apiAppDetails = {{\"token\":\"{user.GeladaToken}\",\"appApiKey\":\"breathing-app\",\"componentId\":31,\"trackingId\":{track.Id}}};", html);
        }
    }
}
