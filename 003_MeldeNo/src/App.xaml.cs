/*
 * Prism startup for a Xamarin.Forms app: it registers every navigable page with its view model,
 * registers the shared services as container singletons, and then picks the first screen from
 * stored values. A stored "bearer" value together with a stored app version equal to the current
 * constant counts as a session that can resume. In that case the push token is refreshed and the
 * stored profile decides between the avatar page and the main tabbed page. Otherwise local storage
 * is wiped and the login page opens. On start it also subscribes to a push topic, attaches
 * notification handlers and starts App Center analytics and crash reporting.
 */
using MeldeNo.Content.ZALRANEX.Services;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using MeldeNo.Views;
using MeldeNo.Views.Base;
using MeldeNo.Views.Detail;
using MeldeNo.Views.Menu;
using MeldeNo.Views.Modules;
using MeldeNo.Views.Popups;
using MeldeNo.Views.Tabs;
using MeldeNo.Views.User;
using MeldeNo.ViewModels;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Plugin.Popups;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.FirebasePushNotification;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Linq;
using Syncfusion.Licensing;
using MeldeNo.Views.Add;
using MeldeNo.Views.ContentGroups;
using MeldeNo.Views.Edit;
using Device = Xamarin.Forms.Device;

namespace MeldeNo
{
    public partial class App
    {
        /// <summary>
        /// These two are created with new in OnInitialized, not resolved from the container, so
        /// they are separate instances from the singletons that RegisterServices hands to view
        /// models.
        /// </summary>
        private IStorageService _storageService;
        private IPushService _pushService;

        /// <summary>
        /// Passes null, so Prism runs with no platform initializer; a platform project can call the
        /// other constructor to add its own registrations.
        /// </summary>
        public App() : this(null) { }

        public App(IPlatformInitializer initializer) : base(initializer) { }

        /// <summary>
        /// Prism calls this after RegisterTypes, so NavigationService and the container are ready
        /// by the time navigation happens here.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();

            // Experimental flags must be set before any control that depends on them is created,
            // which is why this comes before the first navigation.
            Device.SetFlags(new string[] { "CarouselView_Experimental", "IndicatorView_Experimental", "RadioButton_Experimental", "AppTheme_Experimental", "Markup_Experimental", "Expander_Experimental" });

            //License Syncfusion
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            // Used only for the startup decision below; the rest of the app gets its storage and
            // push services from the container.
            _storageService = new StorageService();
            _pushService = new PushService();
            // A stored version that differs from Constants.APP_VERSION_VALUE fails the check even
            // when a bearer value exists. For example, after an update changes the constant,
            // storage is cleared and the user must log in again.
            var appVersion = await _storageService.Get(Constants.APP_VERSION_KEY);
            if (await _storageService.Get("bearer") != null
                && appVersion != null
                && appVersion == Constants.APP_VERSION_VALUE)
            {
                // Refreshes the device push token for the resumed session before choosing the
                // first page.
                _pushService.UpdateDeviceToken();
                
                // An AvatarImage of "none" marks a profile with no avatar chosen yet, so that user
                // goes to avatar selection instead of the main tabs.
                var profile = (Profile)await _storageService.Get<Profile>("profile");
                if (profile.AvatarImage == "none")
                    await NavigateToAvatarPage(profile);
                else
                    await NavigationService.NavigateAsync($"/NavigationPage/{nameof(MainTabbedPage)}");
            }
            else
            {
                //Remove the local storage
                await _storageService.RemoveAllAsync();

                // Reached on first launch with empty storage, when there is no bearer value, and
                // when the stored version is missing or old. RemoveAllAsync runs first, so the
                // login flow starts with nothing stored.
                await NavigationService.NavigateAsync("NavigationPage/LoginPage");
            }
        }

        /// <summary>
        /// The leading slash makes AvatarPage the new root with no NavigationPage around it. The
        /// profile travels under "Profile", and "FromPage" is set to "LoginPage" even on this
        /// startup path.
        /// </summary>
        private async Task NavigateToAvatarPage(Profile profile)
        {
            var navigationParameters = new NavigationParameters()
                {
                    { "FromPage", "LoginPage" },
                    { "Profile", profile }
                };
            await NavigationService.NavigateAsync($"/{nameof(AvatarPage)}", navigationParameters);
        }

        /// <summary>
        /// Handlers are attached with +=, so each call of OnStart adds another set to the same
        /// CrossFirebasePushNotification.Current instance.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Subscribes this device to the "general" topic so messages sent to that topic reach
            // it.
            CrossFirebasePushNotification.Current.Subscribe("general");
            CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) => {
            };
            // Only payloads that contain a "body" key schedule work on the main thread. The
            // try/catch stops an exception in this handler from reaching the plugin.
            CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
            {              
                try
                {
                    if (p.Data.ContainsKey("body"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                        });
                    }

                }
                catch
                {

                }


            };
            // A non-empty Identifier is checked first. Without one, "color" is tested before
            // "aps.alert.title", so a payload carrying both keys takes the "color" branch.
            CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) =>
            {
                foreach (var data in p.Data)
                {
                    //when we open a notification we land up here 
                    System.Diagnostics.Debug.WriteLine($"TOKEN : {p.Data}");
                }

                if (!string.IsNullOrEmpty(p.Identifier))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                    });
                }
                else
                {
                    if (p.Data.ContainsKey("color"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                        });

                    }
                    else if (p.Data.ContainsKey("aps.alert.title"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                        });
                    }
                }


            };
            // Action events produce debug output only when an identifier is present.
            CrossFirebasePushNotification.Current.OnNotificationAction += (s, p) =>
            {
                if (!string.IsNullOrEmpty(p.Identifier))
                {
                    foreach (var data in p.Data)
                    {
                        System.Diagnostics.Debug.WriteLine($"TOKEN : {p.Data}");
                    }
                }

            };
            // Deleted notifications need no handling and return at once.
            CrossFirebasePushNotification.Current.OnNotificationDeleted += (s, p) =>
            {
                return;
            };


            // App Center gets one secret per platform in a semicolon-separated string and uses the
            // entry that matches the running platform. Analytics and Crashes are the services it
            // turns on, and any exception from Start is caught here so it cannot end OnStart.
            try
            {
                AppCenter.Start("android=YOUR_ANDROID_APP_SECRET;" +
                      "ios=YOUR_IOS_APP_SECRET;"
                      , typeof(Analytics), typeof(Crashes));
                
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Runs before OnInitialized. Popup navigation is registered first so popup pages can be
        /// opened by name through the same navigation calls as ordinary pages.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterPopupNavigationService();

            // NavigationPage must be registered so URIs such as "NavigationPage/LoginPage" can
            // wrap a page in a navigation stack.
            containerRegistry.RegisterForNavigation<NavigationPage>();
            RegisterServices(containerRegistry);

            // Registered with no view model type, so Prism's default view model lookup applies to
            // UiDesignPage.
            containerRegistry.RegisterForNavigation<UiDesignPage>();
            

            // Each pair maps a page's class name, which is the segment used in navigation URIs, to
            // the view model Prism creates for it on navigation.
            containerRegistry.RegisterForNavigation<AppBasePage, AppBasePageViewModel>();
            containerRegistry.RegisterForNavigation<NotificationPopupPage, NotificationPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>();
            containerRegistry.RegisterForNavigation<RegisterPage, RegisterPageViewModel>();

            containerRegistry.RegisterForNavigation<MainTabbedPage, MainTabbedPageViewModel>();
            containerRegistry.RegisterForNavigation<DiaryPage, DiaryPageViewModel>();
            containerRegistry.RegisterForNavigation<EditDiaryPage, EditDiaryPageViewModel>();

            containerRegistry.RegisterForNavigation<GoalsPage, GoalsPageViewModel>();

            containerRegistry.RegisterForNavigation<MenuPage, MenuPageViewModel>();
            
            containerRegistry.RegisterForNavigation<ProgressPage, ProgressPageViewModel>();
            containerRegistry.RegisterForNavigation<RewardsPage, RewardsPageViewModel>();
            
            containerRegistry.RegisterForNavigation<FeelingsPopupPage, FeelingsPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<SettingsPage, SettingsPageViewModel>();
            containerRegistry.RegisterForNavigation<ResourcesPage, ResourcesPageViewModel>();
            containerRegistry.RegisterForNavigation<EmergencyPage, EmergencyPageViewModel>();

            containerRegistry.RegisterForNavigation<TrackingPage, TrackingPageViewModel>();
            containerRegistry.RegisterForNavigation<ProfilePage, ProfilePageViewModel>();
            containerRegistry.RegisterForNavigation<NotificationPage, NotificationPageViewModel>();
            containerRegistry.RegisterForNavigation<HelpPage, HelpPageViewModel>();
            containerRegistry.RegisterForNavigation<EditPage, EditPageViewModel>();
            containerRegistry.RegisterForNavigation<BehavioursPage, BehavioursPageViewModel>();
            containerRegistry.RegisterForNavigation<RewardPopupPage, RewardPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<ThankYouPage, ThankYouPageViewModel>();
            containerRegistry.RegisterForNavigation<ForgotPasswordPage, ForgotPasswordPageViewModel>();
           
            containerRegistry.RegisterForNavigation<AddNewGoalPage, AddNewGoalPageViewModel>();
            containerRegistry.RegisterForNavigation<BehaviourListPage, BehaviourListPageViewModel>();
            containerRegistry.RegisterForNavigation<DiaryInfoPopupPage, DiaryInfoPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<EntryPopupPage, EntryPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<GoalDetailPage, GoalDetailPageViewModel>();
            containerRegistry.RegisterForNavigation<DietInfoPopupPage, DietInfoPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<AvatarPage, AvatarPageViewModel>();
            containerRegistry.RegisterForNavigation<RewardDetailPage, RewardDetailPageViewModel>();
            containerRegistry.RegisterForNavigation<RewardInfoPopupPage, RewardInfoPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<DiaryEditInfoPopupPage, DiaryEditInfoPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<ContentGroupsPage, ContentGroupsPageViewModel>();
            containerRegistry.RegisterForNavigation<ModulesPage, ModulesPageViewModel>();
            containerRegistry.RegisterForNavigation<ModulesDashboardPage, ModulesDashboardPageViewModel>();

            containerRegistry.RegisterForNavigation<BookmarkPage, BookmarkPageViewModel>();

            // BoosterIntroPopupPage is paired with DiaryPageViewModel, so its bindings resolve
            // against that view model's members rather than a view model of its own.
            containerRegistry.RegisterForNavigation<BoosterIntroPopupPage, DiaryPageViewModel>();
            // BoosterModulePopupPage, like UiDesignPage, is registered without an explicit view
            // model.
            containerRegistry.RegisterForNavigation<BoosterModulePopupPage>();
            containerRegistry.RegisterForNavigation<FAQPage, FAQPageViewModel>();
        }

        /// <summary>
        /// Each service is a singleton: the container builds one instance and gives it to every
        /// view model or service that asks for the interface, so state held inside a service is
        /// shared across pages.
        /// </summary>
        private static void RegisterServices(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IConnectivityService, ConnectivityService>();
            containerRegistry.RegisterSingleton<IDiaryService, DiaryService>();
            containerRegistry.RegisterSingleton<IGoalService, GoalService>();
            containerRegistry.RegisterSingleton<IRewardService, RewardService>();
            containerRegistry.RegisterSingleton<IUserService, UserService>();
            containerRegistry.RegisterSingleton<IStorageService, StorageService>();
            containerRegistry.RegisterSingleton<IPushService, PushService>();
            containerRegistry.RegisterSingleton<IAuthService, AuthService>();
            containerRegistry.RegisterSingleton<IUserFlowService, UserFlowService>();
            containerRegistry.RegisterSingleton<IUserAppDataService, UserAppDataService>();
        }
    }
}
