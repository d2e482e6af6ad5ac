using System;
using System.IO;
using System.Linq;
using MeldeNo.Backend;
using MeldeNo.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PhoneHost;
using Rg.Plugins.Popup.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldeNo.Tests
{
    // Starts the app as the phone host does, against the backend stand-in on a free port.
    public static class AppHarness
    {
        private static WebApplication backend;

        public static Store Store => backend.Services.GetRequiredService<Store>();

        /// <summary>
        /// A new App on the test's thread; keepStorage plays a restart of the same install.
        /// </summary>
        public static void Start(bool keepStorage = false)
        {
            if (backend == null)
            {
                backend = BackendApp.Build("--port", "0");
                backend.StartAsync().Wait();
                var url = backend.Urls.First();
                Environment.SetEnvironmentVariable("MELDENO_API_URL", url + BackendApp.ApiPath);
                Environment.SetEnvironmentVariable("MELDENO_GELADA_URL", url + BackendApp.GeladaPath);
                Environment.SetEnvironmentVariable("MELDENO_CONTENT_URL", url + BackendApp.ContentPath);
                Environment.SetEnvironmentVariable("MELDENO_S3_URL", url + BackendApp.S3Path);
                Environment.SetEnvironmentVariable("MELDENO_DATA", Path.Combine(Path.GetTempPath(), "meldeno-tests-" + Guid.NewGuid().ToString("N")));
            }

            Platform.Init();
            if (!keepStorage && Directory.Exists(Platform.DataDir))
                Directory.Delete(Platform.DataDir, true);
            while (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync().Wait();

            // The client is one per process: a new process would read its header from storage.
            GraphClient.GetSingletonInstance.RemoveAuthorization();
            var bearer = new StorageService().Get("bearer").Result;
            if (bearer != null)
                GraphClient.GetSingletonInstance.AddAuthorization(bearer.Trim('"'));

            Platform.Start(new App());
        }

        /// <summary>
        /// Runs a host command (as typed at the prompt) and lets the app settle.
        /// </summary>
        public static void Do(string command)
        {
            Screen.Print();
            Screen.Do(command);
            Platform.Settle();
        }

        /// <summary>
        /// The number of the first screen line holding the text; fails when there is none.
        /// </summary>
        public static int Line(string text)
        {
            Screen.Print();
            var n = Screen.Find(text);
            Assert.True(n > 0, $"no line with {text} in:\n{Screen.Print()}");
            return n;
        }

        /// <summary>
        /// Taps the first screen line holding the text.
        /// </summary>
        public static void Tap(string text) => Do($"tap {Line(text)}");

        public static string Shown() => Screen.Print();

        /// <summary>
        /// A new account, registered through the app's user service, signed in on the login page
        /// of a fresh start, with Anna chosen on the avatar page its first sign-in opens. Returns its e-mail.
        /// </summary>
        public static string SignIn(string password = "secret")
        {
            Start();
            var email = $"user{Guid.NewGuid():N}@example.org";
            Assert.True(System.Threading.Tasks.Task.Run(() => new UserService().RegisterGraphQLAsync("Ann", "Lee", email, password)).Result);
            Do($"type {Line("entry \"Email\"")} {email}");
            Do($"type {Line("entry \"Password\"")} {password}");
            Do($"tap {Line("button \"Sign in\"")}");
            Tap("image ic_anna_icon.png");
            Tap("button \"Save\"");
            return email;
        }
    }
}
