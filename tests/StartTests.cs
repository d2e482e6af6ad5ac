/*
 * Starts the app through AppHarness and checks the first screen shown with empty storage. It then
 * records every page App.RegisterTypes registers and creates each one the way navigation does. For
 * each page it asserts that creation succeeds and, for most pages, that the registered view model
 * becomes the binding context.
 */
using System;
using System.Linq;
using System.Reflection;
using Prism.Ioc;
using PhoneHost;
using Xamarin.Forms;
using Xunit;

namespace MeldeNo.Tests
{
    public class StartTests
    {
        [Fact]
        public void EmptyStorageOpensTheLoginPageWithSignInDisabled()
        {
            // Start without keepStorage begins with empty storage, which leads to the login page.
            AppHarness.Start();

            var screen = AppHarness.Shown();
            Assert.Contains("(LoginPage)", screen);
            Assert.Contains("entry \"Email\"", screen);
            Assert.Contains("entry \"Password\"", screen);
            // "Sign in" stays disabled while the Email and Password entries are empty.
            Assert.Contains("button \"Sign in\" (disabled)", screen);
        }

        // Records the pages App.RegisterTypes registers.
        private class Registrations : IContainerRegistry
        {
            /// <summary>
            /// Pages registered without a view model are stored with null, and the check below
            /// skips them.
            /// </summary>
            public readonly System.Collections.Generic.List<(Type View, Type ViewModel)> Pages = new System.Collections.Generic.List<(Type, Type)>();
            public void Register<TFrom, TTo>() where TTo : TFrom { }
            public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom { }
            public void RegisterForNavigation<TView>(string name = null) where TView : Page => Pages.Add((typeof(TView), null));
            public void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class => Pages.Add((typeof(TView), typeof(TViewModel)));
        }

        [Fact]
        public void EveryRegisteredPageLoadsItsXamlAndViewModel()
        {
            AppHarness.Start();
            var registrations = new Registrations();
            // RegisterTypes is non-public, so it is invoked by reflection on the running app, with
            // the recording registry in place of the real container.
            typeof(App).GetMethod("RegisterTypes", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Platform.App, new object[] { registrations });

            // Pages are made as navigation makes them: through the container.
            var createPage = typeof(Prism.Navigation.INavigationService).Assembly.GetType("Prism.PrismHost")
                .GetMethod("CreatePage", BindingFlags.Public | BindingFlags.Static);
            // NavigationPage is a framework type with no XAML of its own, so it is left out.
            foreach (var (view, viewModel) in registrations.Pages.Where(p => p.View != typeof(NavigationPage)))
            {
                // CreatePage resolves the page by its type name, as navigation does, so any XAML
                // or constructor failure throws here.
                var page = (Page)createPage.Invoke(null, new object[] { view.Name });
                // Two pages are exempt from the view-model check, and the view name is passed as
                // the failure message.
                if (viewModel != null && view.Name != "BoosterIntroPopupPage" && view.Name != "AppBasePage")
                    Assert.True(viewModel.IsInstanceOfType(page.BindingContext), view.Name);
            }
        }
    }
}
