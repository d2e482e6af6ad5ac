// Stand-in for Prism.Navigation.PageNavigationService: navigation by URI for the page it is bound
// to (or, unbound, the page on top). "/A/B" replaces Application.MainPage; "A/B" pushes relative to
// the bound page: into its NavigationPage, else modally; "NavigationPage/X" makes a NavigationPage
// holding X; "?selectedTab=X" picks a TabbedPage's tab; query values join the parameters. Runs
// OnNavigatingTo / OnNavigatedFrom / OnNavigatedTo / Destroy and keeps IsActive up to date.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService
    {
        internal Page Page { get; set; }

        // Popup pages go on Rg's popup stack only once RegisterPopupNavigationService was called.
        protected virtual bool PopupsEnabled => false;

        public Task<INavigationResult> NavigateAsync(string name) => Navigate(name, null, null);

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters) => Navigate(name, parameters, null);

        public Task<INavigationResult> GoBackAsync() => GoBack(null, null);

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters) => GoBack(parameters, null);

        internal Task<INavigationResult> Navigate(string uri, INavigationParameters parameters, bool? useModalNavigation) =>
            Run("navigate to " + uri, () => DoNavigate(uri, parameters ?? new NavigationParameters(), useModalNavigation));

        internal Task<INavigationResult> GoBack(INavigationParameters parameters, bool? useModalNavigation) =>
            Run("go back", () => DoGoBack(parameters ?? new NavigationParameters(), useModalNavigation));

        internal Task<INavigationResult> GoBackToRoot(INavigationParameters parameters) =>
            Run("go back to root", () => DoGoBackToRoot(parameters ?? new NavigationParameters()));

        // Pages are changed on the main thread; a failure is returned in the result (and logged), not thrown.
        private static Task<INavigationResult> Run(string what, Func<Task> action)
        {
            async Task<INavigationResult> Body()
            {
                PageTree.Busy++;
                try
                {
                    await action();
                    return new NavigationResult { Success = true };
                }
                catch (Exception e)
                {
                    Log.Warning("Navigation", $"Could not {what}: {e}");
                    return new NavigationResult { Success = false, Exception = e };
                }
                finally
                {
                    PageTree.Busy--;
                }
            }
            return Device.IsInvokeRequired ? Device.InvokeOnMainThreadAsync(Body) : Body();
        }

        /// <summary>
        /// Unlike Prism, no IConfirmNavigation or IConfirmNavigationAsync check runs before a page
        /// is left, so nothing can cancel the navigation; going back has no such check either.
        /// </summary>
        private async Task DoNavigate(string uri, INavigationParameters parameters, bool? useModalNavigation)
        {
            var segments = uri.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0) throw new ArgumentException("The navigation URI names no page.", nameof(uri));

            var created = new List<(Page page, INavigationParameters parameters, List<object> targets)>();
            foreach (var segment in segments)
            {
                var q = segment.IndexOf('?');
                var segmentParameters = parameters;
                if (q >= 0)
                {
                    var merged = new NavigationParameters(segment.Substring(q + 1));
                    foreach (var entry in parameters) merged.Add(entry.Key, entry.Value);
                    segmentParameters = merged;
                }
                var page = PrismHost.CreatePage(q < 0 ? segment : segment.Substring(0, q));
                if (page is TabbedPage tabs && segmentParameters["selectedTab"] is string tab) SelectTab(tabs, tab);
                created.Add((page, segmentParameters, PageTree.Targets(PageTree.NewPages(page))));
            }

            foreach (var c in created) PageTree.NavigatingTo(c.targets, c.parameters);

            List<object> destroy = null;
            Page reference;
            var first = 0;
            if (uri.StartsWith("/"))
            {
                var app = Application.Current;
                var old = new List<Page>();
                if (app.MainPage != null)
                {
                    old.AddRange(PageTree.AllPages(app.MainPage));
                    old.AddRange(app.MainPage.Navigation.ModalStack.SelectMany(PageTree.AllPages));
                }
                old.AddRange(PageTree.Popups.SelectMany(PageTree.AllPages));
                destroy = PageTree.Targets(old);

                var leaving = PageTree.Chain(PageTree.TopRoot()).ToList();
                if (PageTree.Popups.Count > 0) leaving.Add(PageTree.Popups.Last());
                PageTree.NavigatedFrom(PageTree.Targets(leaving), parameters);

                while (PageTree.Popups.Count > 0) await PopupNavigation.Instance.PopAsync(false);
                while (app.MainPage != null && app.MainPage.Navigation.ModalStack.Count > 0) await app.MainPage.Navigation.PopModalAsync(false);
                app.MainPage = created[0].page;
                reference = created[0].page;
                first = 1;
            }
            else
                reference = Page == null || (PopupsEnabled && Page is PopupPage) ? PageTree.VisiblePage(false) : Page;

            for (var i = first; i < created.Count; i++)
            {
                var covered = await Push(reference, created[i].page, useModalNavigation);
                if (i == 0 && covered != null) PageTree.NavigatedFrom(PageTree.Targets(PageTree.Chain(covered)), parameters);
                reference = created[i].page;
            }

            foreach (var c in created) PageTree.NavigatedTo(c.targets, c.parameters);
            PageTree.UpdateActive();
            // Only Destroy is called on the removed pages and view models; Prism's page cleanup
            // also clears each page's behaviors and sets its BindingContext to null.
            if (destroy != null) PageTree.Destroy(destroy);
        }

        // Shows page relative to reference and returns the page it now covers.
        private async Task<Page> Push(Page reference, Page page, bool? useModalNavigation)
        {
            Page covered;
            if (PopupsEnabled && page is PopupPage popup)
            {
                covered = PageTree.VisiblePage(true);
                await PopupNavigation.Instance.PushAsync(popup);
                return covered;
            }
            // A page pushed from a popup closes the popups, as the popup plugin does.
            while (PopupsEnabled && PageTree.Popups.Count > 0) await PopupNavigation.Instance.PopAsync(false);
            var app = Application.Current;
            if (reference == null || app.MainPage == null)
            {
                app.MainPage = page;
                return null;
            }
            var nav = useModalNavigation == true || page is NavigationPage ? null
                : reference as NavigationPage ?? reference.Parent as NavigationPage;
            if (nav != null)
            {
                covered = nav.CurrentPage;
                // This push is always animated, because the caller's animated flag never reaches
                // it; Prism passes that flag through.
                await nav.PushAsync(page);
                return covered;
            }
            covered = PageTree.VisiblePage(false);
            await app.MainPage.Navigation.PushModalAsync(page);
            return covered;
        }

        private static void SelectTab(TabbedPage tabs, string name)
        {
            var type = PageRegistry.GetViewType(name);
            bool Matches(Page p) => p != null && (p.GetType() == type || p.GetType().Name == name);
            // A name that matches no tab throws here and fails the whole navigation; Prism instead
            // leaves the current tab selected.
            var tab = tabs.Children.FirstOrDefault(c => Matches(c) || (c is NavigationPage n && Matches(n.RootPage)))
                ?? throw new InvalidOperationException($"{tabs.GetType().Name} has no tab '{name}'.");
            tabs.CurrentPage = tab;
        }

        private async Task DoGoBack(INavigationParameters parameters, bool? useModalNavigation)
        {
            var page = Page ?? PageTree.VisiblePage(PopupsEnabled)
                ?? throw new InvalidOperationException("There is no page to go back from.");
            var leaving = PageTree.Targets(PageTree.Chain(page));
            var destroy = PageTree.Targets(PageTree.AllPages(page));
            Page revealed;

            if (PopupsEnabled && page is PopupPage popup)
            {
                if (!PageTree.Popups.Contains(popup)) throw new InvalidOperationException($"{page.GetType().Name} is not open.");
                PageTree.NavigatedFrom(leaving, parameters);
                await PopupNavigation.Instance.RemovePageAsync(popup);
                revealed = PageTree.VisiblePage(true);
            }
            else if (useModalNavigation != true && page.Parent is NavigationPage nav && nav.RootPage != page)
            {
                var wasCurrent = nav.CurrentPage == page;
                PageTree.NavigatedFrom(leaving, parameters);
                if (wasCurrent) await nav.PopAsync();
                else nav.Navigation.RemovePage(page);
                if (!wasCurrent) { PageTree.Destroy(destroy); return; }
                revealed = nav.CurrentPage;
            }
            else
            {
                var top = page;
                while (top.Parent is Page parent) top = parent;
                var modals = Application.Current.MainPage?.Navigation.ModalStack;
                if (useModalNavigation == false || modals == null || modals.Count == 0 || modals[modals.Count - 1] != top)
                    throw new InvalidOperationException($"{page.GetType().Name} has no page to go back to.");
                leaving = PageTree.Targets(PageTree.Chain(top));
                destroy = PageTree.Targets(PageTree.AllPages(top));
                PageTree.NavigatedFrom(leaving, parameters);
                await Application.Current.MainPage.Navigation.PopModalAsync();
                revealed = PageTree.TopRoot();
            }

            var revealedTargets = PageTree.Targets(PageTree.Chain(revealed));
            PageTree.NavigatingTo(revealedTargets, parameters);
            PageTree.NavigatedTo(revealedTargets, parameters);
            PageTree.UpdateActive();
            PageTree.Destroy(destroy);
        }

        private async Task DoGoBackToRoot(INavigationParameters parameters)
        {
            var page = Page ?? PageTree.VisiblePage(false);
            var nav = page as NavigationPage ?? page?.Parent as NavigationPage;
            if (nav == null || nav.Navigation.NavigationStack.Count < 2)
                throw new InvalidOperationException("There is no navigation stack to go back through.");
            var removed = PageTree.Targets(nav.Navigation.NavigationStack.Skip(1).Reverse().SelectMany(PageTree.AllPages));
            PageTree.NavigatedFrom(PageTree.Targets(PageTree.Chain(nav.CurrentPage)), parameters);
            await nav.PopToRootAsync();
            var rootTargets = PageTree.Targets(PageTree.Chain(nav.RootPage));
            PageTree.NavigatingTo(rootTargets, parameters);
            PageTree.NavigatedTo(rootTargets, parameters);
            PageTree.UpdateActive();
            PageTree.Destroy(removed);
        }
    }
}
