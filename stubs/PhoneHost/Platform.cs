// Stands in for the phone platform (Xamarin.Forms Android/iOS renderers and Forms.Init): a single-threaded
// main loop, Device.PlatformServices, Device.Info, system styles, page appearing, alerts and the back button.
// Follows shared/notes/xf-headless.md. Used by Program (the console phone) and by the tests.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    public static class Platform
    {
        static MainLoop loop;
        static List<Page> shown = new List<Page>();
        static readonly Queue<string> answers = new Queue<string>();
        static int httpInFlight;
        static DateTime lastHttpStop;
        static object subscriber = new object();

        /// <summary>Where printed lines go (ALERT, OPEN, errors). Tests may replace it.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>The app's storage folder (env MELDENO_DATA; set to ./meldeno-data when unset).</summary>
        public static string DataDir { get; private set; }
        /// <summary>Every address the app opened through Device.OpenUri.</summary>
        public static List<string> Opened { get; } = new List<string>();
        /// <summary>The open alert / action sheet / prompt (AlertArguments, ActionSheetArguments, PromptArguments) or null.</summary>
        public static object PendingDialog { get; private set; }
        /// <summary>A Picker/DatePicker/TimePicker the app opened with Focus() (its dialog is showing), or null.</summary>
        public static View OpenPicker { get; internal set; }
        /// <summary>Longest time Settle waits for background work (ms).</summary>
        public static int SettleMs = 5000;

        /// <summary>The popup stack, bottom first (Rg's PopupNavigation.Instance.PopupStack).</summary>
        public static Func<IEnumerable<Page>> Popups = () => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack;
        /// <summary>Closes the top popup when its back-button handler did not (Rg's PopAsync).</summary>
        public static Action PopPopup = () => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();

        public static Application App => Application.Current;

        /// <summary>Sets up the platform on the calling thread, which becomes the main thread. Call before new App().</summary>
        public static void Init()
        {
            DataDir = Environment.GetEnvironmentVariable("MELDENO_DATA");
            if (string.IsNullOrEmpty(DataDir))
                Environment.SetEnvironmentVariable("MELDENO_DATA", DataDir = Path.GetFullPath("meldeno-data"));
            Directory.CreateDirectory(DataDir);
            loop = new MainLoop();
            SynchronizationContext.SetSynchronizationContext(loop);
            shown = new List<Page>(); answers.Clear(); PendingDialog = null; OpenPicker = null; Opened.Clear();
            // Loaded before DependencyService first looks at the assemblies, so its resource loader is found.
            GC.KeepAlive(typeof(Xamarin.Forms.Xaml.Extensions));
            Device.PlatformServices = new Services();
            Device.Info = new Info();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, Resources>();
            DependencyService.Register<IDeserializer, Deserializer>();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (p, a) => Dialog(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (p, a) => Dialog(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (p, a) => Dialog(a));
            if (!watching) { watching = true; DiagnosticListener.AllListeners.Subscribe(new HttpWatch()); }
        }
        static bool watching;

        /// <summary>Starts the app as the phone does: SendStart, then runs until idle.</summary>
        public static void Start(Application app)
        {
            app.SendStart();
            Settle();
        }

        /// <summary>Runs queued main-thread work and due timers until the queue is empty; then syncs page appearing.</summary>
        public static void RunPending()
        {
            loop.RunPending();
            SyncAppearing();
            loop.RunPending();
        }

        /// <summary>Keeps the main loop running for ms milliseconds of real time.</summary>
        public static void Wait(int ms)
        {
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            do { RunPending(); loop.WaitForWork(end); } while (DateTime.UtcNow < end);
            RunPending();
        }

        /// <summary>Runs until idle: nothing queued, no HttpClient request in flight or ended in the last 500 ms (its reply
        /// still on the way to the main thread), no async void still running (unless a dialog waits for an answer),
        /// no background work (Task.Run) waiting for a thread, for 50 ms; at most SettleMs. Returns false if still busy.</summary>
        public static bool Settle()
        {
            var end = DateTime.UtcNow.AddMilliseconds(SettleMs);
            var quietSince = DateTime.UtcNow;
            while (DateTime.UtcNow < end)
            {
                if (loop.RunPending() > 0) quietSince = DateTime.UtcNow;
                SyncAppearing();
                bool busy = loop.Queued || Volatile.Read(ref httpInFlight) > 0 || (DateTime.UtcNow - lastHttpStop).TotalMilliseconds < 500 || (loop.AsyncVoids > 0 && PendingDialog == null) || ThreadPool.PendingWorkItemCount > 0;
                if (busy) quietSince = DateTime.UtcNow;
                else if ((DateTime.UtcNow - quietSince).TotalMilliseconds >= 50) return true;
                loop.WaitForWork(DateTime.UtcNow.AddMilliseconds(10));
            }
            return false;
        }

        /// <summary>The visible pages: the root (top modal or MainPage), each container's current page, then the popups.</summary>
        public static List<Page> Chain()
        {
            var r = new List<Page>();
            if (App?.MainPage == null) return r;
            var modals = App.MainPage.Navigation.ModalStack;
            Page p = modals.Count > 0 ? modals[modals.Count - 1] : App.MainPage;
            while (p != null)
            {
                r.Add(p);
                if (p is FlyoutPage f) r.Add(f.Flyout);
                p = p is FlyoutPage f2 ? f2.Detail : p is IPageContainer<Page> c ? c.CurrentPage : null;
            }
            r.AddRange(Popups() ?? Enumerable.Empty<Page>());
            return r;
        }

        /// <summary>The innermost visible page (not counting popups).</summary>
        public static Page CurrentPage => Chain().LastOrDefault(p => !Popups().Contains(p));
        /// <summary>The popup on top, or null.</summary>
        public static Page TopPopup => Popups()?.LastOrDefault();

        /// <summary>Sends Disappearing to pages no longer visible and Appearing to newly visible ones (old first).</summary>
        public static void SyncAppearing()
        {
            var now = Chain();
            foreach (var o in Enumerable.Reverse(shown).ToList()) if (!now.Contains(o)) o.SendDisappearing();
            foreach (var p in now) { p.IsPlatformEnabled = true; if (!shown.Contains(p)) p.SendAppearing(); }
            shown = now;
        }

        /// <summary>Hardware back: an open dialog first, then the top popup, then the top modal, then MainPage. Returns false if the app would close.</summary>
        public static bool Back()
        {
            var d = PendingDialog;
            if (d != null)
            {
                PendingDialog = null;
                if (d is AlertArguments a) a.SetResult(false); else if (d is ActionSheetArguments s) s.SetResult(null); else ((PromptArguments)d).SetResult(null);
                return true;
            }
            if (OpenPicker != null) { var v = OpenPicker; OpenPicker = null; v.Unfocus(); return true; }
            var popup = TopPopup;
            if (popup != null) { if (!popup.SendBackButtonPressed()) PopPopup(); return true; }
            var modals = App.MainPage.Navigation.ModalStack;
            var root = modals.Count > 0 ? modals[modals.Count - 1] : App.MainPage;
            return root.SendBackButtonPressed() || modals.Count > 0;
        }

        /// <summary>Answers the open dialog with a button text (or the prompt's text); with none open, keeps it for the next one.</summary>
        public static void Answer(string text)
        {
            if (PendingDialog == null) { answers.Enqueue(text); return; }
            var d = PendingDialog;
            switch (d)
            {
                case AlertArguments a:
                    if (!Is(text, a.Accept) && !Is(text, a.Cancel)) throw new ArgumentException($"no button \"{text}\"");
                    PendingDialog = null; a.SetResult(Is(text, a.Accept)); break;
                case ActionSheetArguments s:
                    var b = s.Buttons.Append(s.Destruction).Append(s.Cancel).FirstOrDefault(x => Is(text, x));
                    if (b == null) throw new ArgumentException($"no button \"{text}\"");
                    PendingDialog = null; s.SetResult(b); break;
                case PromptArguments p:
                    PendingDialog = null; p.SetResult(text); break;
            }
        }

        /// <summary>A one-line text of the open dialog, or null.</summary>
        public static string DialogText => PendingDialog switch
        {
            AlertArguments a => $"ALERT \"{a.Title}\" \"{a.Message}\" buttons: {Quote(a.Accept, a.Cancel)}",
            ActionSheetArguments s => $"ACTIONSHEET \"{s.Title}\" buttons: {Quote(s.Buttons.Append(s.Destruction).Append(s.Cancel).ToArray())}",
            PromptArguments p => $"PROMPT \"{p.Title}\" \"{p.Message}\" = \"{p.InitialValue}\"",
            _ => null
        };

        static bool Is(string text, string button) => button != null && string.Equals(text, button, StringComparison.OrdinalIgnoreCase);
        static string Quote(params string[] s) => string.Join(" ", s.Where(x => x != null).Select(x => $"[{x}]"));

        static void Dialog(object args)
        {
            PendingDialog = args;
            Output(DialogText);
            if (answers.Count > 0) { var a = answers.Dequeue(); loop.Post(_ => { Output($"answer \"{a}\""); Answer(a); }, null); }
        }

        // The main thread: a queue of posted work plus timers, run only by whoever pumps (Settle/Wait/RunPending).
        sealed class MainLoop : SynchronizationContext
        {
            readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
            readonly List<(DateTime due, TimeSpan every, Func<bool> cb)> timers = new List<(DateTime, TimeSpan, Func<bool>)>();
            readonly SemaphoreSlim signal = new SemaphoreSlim(0);
            public readonly int ThreadId = Environment.CurrentManagedThreadId;
            public int AsyncVoids;
            public bool Queued => !queue.IsEmpty;

            public override void Post(SendOrPostCallback d, object state) { queue.Enqueue(() => d(state)); signal.Release(); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Environment.CurrentManagedThreadId == ThreadId) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
            public override SynchronizationContext CreateCopy() => this;
            public override void OperationStarted() => Interlocked.Increment(ref AsyncVoids);
            public override void OperationCompleted() => Interlocked.Decrement(ref AsyncVoids);

            public void AddTimer(TimeSpan every, Func<bool> cb) { lock (timers) timers.Add((DateTime.UtcNow + every, every, cb)); signal.Release(); }

            /// Runs due timers once and queued work until empty (at most 10000 items); returns how many ran.
            public int RunPending()
            {
                int n = 0;
                List<(DateTime due, TimeSpan every, Func<bool> cb)> due;
                lock (timers) { due = timers.Where(t => t.due <= DateTime.UtcNow).ToList(); timers.RemoveAll(due.Contains); }
                foreach (var t in due) { n++; if (Run(() => t.cb()) is true) lock (timers) timers.Add((DateTime.UtcNow + t.every, t.every, t.cb)); }
                while (n < 10000 && queue.TryDequeue(out var a)) { n++; Run(() => { a(); return false; }); }
                return n;
            }

            static bool? Run(Func<bool> a)
            {
                try { return a(); }
                catch (Exception e) { Output("ERROR on main thread: " + e); return null; }
            }

            /// Sleeps until work is posted, a timer is due, or until.
            public void WaitForWork(DateTime until)
            {
                DateTime next = until;
                lock (timers) foreach (var t in timers) if (t.due < next) next = t.due;
                var ms = (next - DateTime.UtcNow).TotalMilliseconds;
                if (ms > 0 && queue.IsEmpty) signal.Wait(TimeSpan.FromMilliseconds(Math.Min(ms, int.MaxValue)));
            }
        }

        // Counts HttpClient requests in flight (System.Net.Http's diagnostic events), so Settle waits for replies.
        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener l) { if (l.Name == "HttpHandlerDiagnosticListener") l.Subscribe(this); }
            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref httpInFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") { lastHttpStop = DateTime.UtcNow; Interlocked.Decrement(ref httpInFlight); }
            }
            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        sealed class Services : IPlatformServices
        {
            public bool IsInvokeRequired => Environment.CurrentManagedThreadId != loop.ThreadId;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) => loop.Post(_ => action(), null);
            public Ticker CreateTicker() => new InstantTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
            public string GetMD5Hash(string input) => GetHash(input);
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
                NamedSize.Body => 16, NamedSize.Header => 14, NamedSize.Title => 24, NamedSize.Subtitle => 16,
                NamedSize.Caption => 12, _ => 14
            };
            public Color GetNamedColor(string name) => Color.Black;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
            public IIsolatedStorageFile GetUserStoreForApplication() => new Store();
            public void OpenUriAction(Uri uri) { Opened.Add(uri.ToString()); Output("OPEN " + uri); }
            public void StartTimer(TimeSpan interval, Func<bool> callback) => loop.AddTimer(interval, callback);
            public void QuitApplication() => Output("QUIT");
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
        }

        // Animations finish at once (SystemEnabled false), so awaited FadeTo/TranslateTo never hold the app up.
        sealed class InstantTicker : Ticker
        {
            public override bool SystemEnabled => false;
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        sealed class Info : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        sealed class Resources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var d = new ResourceDictionary();
                foreach (var k in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                    Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                    d[k] = new Style(typeof(Label));
                return d;
            }
        }

        // Application.Properties, kept as JSON in the data folder.
        sealed class Deserializer : IDeserializer
        {
            static string File => Path.Combine(DataDir, "properties.json");
            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                IDictionary<string, object> r = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)))
                        r[p.Key] = p.Value.ValueKind switch
                        {
                            JsonValueKind.String => p.Value.GetString(), JsonValueKind.True => true, JsonValueKind.False => false,
                            JsonValueKind.Number => p.Value.TryGetInt64(out var l) ? l : p.Value.GetDouble(), _ => null
                        };
                return Task.FromResult(r);
            }
            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                System.IO.File.WriteAllText(File, JsonSerializer.Serialize(properties));
                return Task.CompletedTask;
            }
        }

        // XF's image cache store, a folder under the data folder.
        sealed class Store : IIsolatedStorageFile
        {
            static string P(string path) => Path.Combine(DataDir, "store", path);
            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(P(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(System.IO.File.Exists(P(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult<DateTimeOffset>(System.IO.File.GetLastWriteTimeUtc(P(path)));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(P(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
        }
    }
}
