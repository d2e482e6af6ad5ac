// Part of the Prism stand-in: walks the application's pages (main page, modal stack, Rg popup
// stack), calls the lifecycle interfaces on pages and their own view models, keeps IActiveAware
// in step with the pages the user sees, and handles pops made outside the navigation service
// (XF back, Navigation.PopAsync, a popup closed by the host).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Navigation
{
    internal static class PageTree
    {
        // Above zero while the navigation service itself changes the stacks.
        public static int Busy;
        private static List<IActiveAware> _active = new List<IActiveAware>();
        private static readonly ConditionalWeakTable<Page, object> Watched = new ConditionalWeakTable<Page, object>();
        private static bool _popupsWatched;

        public static IReadOnlyList<PopupPage> Popups => PopupNavigation.Instance.PopupStack;

        public static Page TopRoot()
        {
            var app = Application.Current;
            var modals = app?.MainPage?.Navigation.ModalStack;
            return modals != null && modals.Count > 0 ? modals[modals.Count - 1] : app?.MainPage;
        }

        public static Page VisiblePage(bool includePopups)
        {
            if (includePopups && Popups.Count > 0) return Popups[Popups.Count - 1];
            return Chain(TopRoot()).LastOrDefault();
        }

        // The page and, through containers, the page shown inside it.
        public static IEnumerable<Page> Chain(Page page)
        {
            for (var p = page; p != null; p = p is NavigationPage n ? n.CurrentPage : (p as TabbedPage)?.CurrentPage)
                yield return p;
        }

        public static IEnumerable<Page> AllPages(Page page)
        {
            if (page == null) yield break;
            yield return page;
            var inner = page is NavigationPage n ? n.Navigation.NavigationStack
                : page is TabbedPage t ? t.Children : (IEnumerable<Page>)new Page[0];
            foreach (var child in inner.ToList())
                foreach (var p in AllPages(child)) yield return p;
        }

        // A page just made by navigation: a TabbedPage hands its parameters to every tab.
        public static IEnumerable<Page> NewPages(Page page) =>
            page is TabbedPage tabs ? new Page[] { tabs }.Concat(tabs.Children.SelectMany(Chain)) : Chain(page);

        // The pages and their own view models (a BindingContext only inherited from the parent is skipped).
        public static List<object> Targets(IEnumerable<Page> pages)
        {
            var targets = new List<object>();
            foreach (var page in pages)
            {
                if (!targets.Contains(page)) targets.Add(page);
                if (page.IsSet(BindableObject.BindingContextProperty) && page.BindingContext != null && !targets.Contains(page.BindingContext))
                    targets.Add(page.BindingContext);
            }
            return targets;
        }

        public static void NavigatingTo(List<object> targets, INavigationParameters parameters)
        {
            foreach (var t in targets.OfType<INavigatingAware>()) t.OnNavigatingTo(parameters);
        }

        public static void NavigatedTo(List<object> targets, INavigationParameters parameters)
        {
            foreach (var t in targets.OfType<INavigatedAware>()) t.OnNavigatedTo(parameters);
        }

        public static void NavigatedFrom(List<object> targets, INavigationParameters parameters)
        {
            foreach (var t in targets.OfType<INavigatedAware>()) t.OnNavigatedFrom(parameters);
        }

        public static void Destroy(List<object> targets)
        {
            foreach (var t in targets.OfType<IDestructible>()) t.Destroy();
        }

        // IsActive is true on the pages of the top page's chain (selected tab, each NavigationPage's
        // current page) and false on every page that left it.
        public static void UpdateActive()
        {
            var app = Application.Current;
            if (app == null) return;
            var roots = new List<Page> { app.MainPage };
            if (app.MainPage != null) roots.AddRange(app.MainPage.Navigation.ModalStack);
            foreach (var page in roots.SelectMany(AllPages)) Watch(page);

            var now = Targets(Chain(TopRoot())).OfType<IActiveAware>().ToList();
            var before = _active;
            _active = now;
            foreach (var old in before.Where(a => !now.Contains(a))) old.IsActive = false;
            foreach (var a in now.Where(a => !before.Contains(a))) a.IsActive = true;
        }

        public static void Attach(Application app)
        {
            app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage) && Busy == 0) UpdateActive(); };
            app.ModalPushed += (s, e) => { if (Busy == 0) UpdateActive(); };
            app.ModalPopped += (s, e) => PoppedOutside(e.Modal, TopRoot());
            if (_popupsWatched) return;
            _popupsWatched = true;
            PopupNavigation.Instance.Popped += (s, e) => PoppedOutside(e.Page, VisiblePage(true));
        }

        private static void Watch(Page page)
        {
            if (Watched.TryGetValue(page, out _)) return;
            Watched.Add(page, null);
            if (page is NavigationPage nav)
            {
                nav.Pushed += (s, e) => { if (Busy == 0) UpdateActive(); };
                nav.Popped += (s, e) => PoppedOutside(e.Page, nav.CurrentPage);
                nav.PoppedToRoot += (s, e) => PoppedOutside(((PoppedToRootEventArgs)e).PoppedPages.Reverse().ToArray(), nav.CurrentPage);
            }
            else if (page is TabbedPage tabs)
                tabs.CurrentPageChanged += (s, e) => { if (Busy == 0) UpdateActive(); };
        }

        // A pop the navigation service did not make still tells the view models, as a go-back does.
        private static void PoppedOutside(Page popped, Page revealed) => PoppedOutside(new[] { popped }, revealed);

        // popped: the pages removed, the one that was on top first.
        private static void PoppedOutside(Page[] popped, Page revealed)
        {
            if (Busy > 0 || popped.Length == 0) return;
            var parameters = new NavigationParameters();
            NavigatedFrom(Targets(Chain(popped[0])), parameters);
            NavigatingTo(Targets(Chain(revealed)), parameters);
            NavigatedTo(Targets(Chain(revealed)), parameters);
            UpdateActive();
            Destroy(Targets(popped.SelectMany(AllPages)));
        }

        // The current navigation path, e.g. "/NavigationPage/MainTabbedPage?selectedTab=DiaryPage".
        public static string UriPath()
        {
            var app = Application.Current;
            if (app?.MainPage == null) return "/";
            var parts = new List<string> { Segments(app.MainPage) };
            parts.AddRange(app.MainPage.Navigation.ModalStack.Select(Segments));
            parts.AddRange(Popups.Select(Segments));
            return "/" + string.Join("/", parts);
        }

        private static string Segments(Page page)
        {
            var name = PageRegistry.GetName(page.GetType());
            if (page is NavigationPage nav)
                return string.Join("/", new[] { name }.Concat(nav.Navigation.NavigationStack.Select(Segments)));
            if (page is TabbedPage tabs && tabs.CurrentPage != null)
            {
                var tab = tabs.CurrentPage is NavigationPage n && n.RootPage != null ? n.RootPage : tabs.CurrentPage;
                return name + "?selectedTab=" + PageRegistry.GetName(tab.GetType());
            }
            return name;
        }
    }
}
