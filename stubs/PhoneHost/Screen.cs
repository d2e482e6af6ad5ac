// Stands in for the phone's screen and touch: prints the visible page as numbered text lines and carries out
// the commands (tap, type, pick, date, time, toggle, swipe, answer, back, tab, wait) on what it printed.
// Follows shared/notes/xf-headless.md §4.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    public static class Screen
    {
        /// <summary>One numbered line of the last Print: the element, and for list rows/items the list, index and item.</summary>
        public sealed class Item
        {
            public Element Element; public Element List; public int Index; public object Data; public string Text;
            public override string ToString() => Text;
        }

        /// <summary>The numbered lines of the last Print; [N] is Items[N-1].</summary>
        public static List<Item> Items { get; } = new List<Item>();
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> made = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static readonly ConditionalWeakTable<View, object> hooked = new ConditionalWeakTable<View, object>();
        static StringBuilder sb;

        /// <summary>Renders the visible page (or the popup on top) and renumbers Items.</summary>
        public static string Print()
        {
            Items.Clear(); sb = new StringBuilder();
            var page = Platform.CurrentPage;
            if (page == null) return "(no page)\n";
            var nav = Platform.Chain().OfType<NavigationPage>().LastOrDefault();
            sb.AppendLine($"== {page.Title} ({page.GetType().Name}){(nav?.StackDepth > 1 ? " <back" : "")} ==");
            var tabs = Platform.Chain().OfType<TabbedPage>().LastOrDefault();
            if (tabs != null)
                sb.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select((t, i) => $"{i + 1} \"{t.Title}\"{(t == tabs.CurrentPage ? " *" : "")}")));
            var popup = Platform.TopPopup;
            if (popup != null) sb.AppendLine($"-- popup {popup.GetType().Name} --");
            Walk(popup ?? page, "");
            if (Platform.OpenPicker != null) { sb.AppendLine("-- picker dialog --"); Add(new Item { Element = Platform.OpenPicker }, "", Describe(Platform.OpenPicker)); }
            if (Platform.DialogText != null) sb.AppendLine(Platform.DialogText);
            return sb.ToString();
        }

        static void Add(Item item, string indent, string text)
        {
            if (item.Element is VisualElement ve && !ve.IsEnabled) text += " (disabled)";
            Items.Add(item); item.Text = text;
            sb.AppendLine($"{indent}[{Items.Count}] {text}");
        }

        static bool Tappable(Element e) => e is View v && Taps(v).Any();

        // A label's own taps and those of the spans of its formatted text.
        static IEnumerable<TapGestureRecognizer> Taps(View v) => v.GestureRecognizers.OfType<TapGestureRecognizer>()
            .Concat((v as Label)?.FormattedText?.Spans.SelectMany(sp => sp.GestureRecognizers.OfType<TapGestureRecognizer>()) ?? Enumerable.Empty<TapGestureRecognizer>());

        static void Walk(Element e, string indent)
        {
            if (e is Picker || e is DatePicker || e is TimePicker) Hook((View)e);
            if (e is VisualElement ve && !ve.IsVisible) return;
            var text = Describe(e);
            if (Tappable(e)) text = text != null ? text + " (tap)" : $"tappable {e.GetType().Name} \"{TextIn(e)}\"";
            if (text != null) { Add(new Item { Element = e }, indent, text); indent += "  "; }
            if (e is ListView lv) { WalkList(lv, indent); return; }
            if (e is TableView tv) { foreach (var cell in tv.Root.SelectMany(section => section)) Walk(cell, indent); return; }
            if (e is Syncfusion.SfChart.XForms.SfChart chart) { WalkChart(chart, indent); return; }
            if (e is ItemsView iv) { WalkItems(iv, indent); return; }
            foreach (var c in e.LogicalChildren.ToList()) Walk(c, indent);
        }

        static void WalkList(ListView lv, string indent)
        {
            if (lv.Header is View h) Walk(h, indent); else if (lv.Header != null) sb.AppendLine($"{indent}{lv.Header}");
            var cells = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                var t = cell is TextCell tc ? $"item {i + 1} \"{tc.Text}\" \"{tc.Detail}\"" : $"item {i + 1}";
                if (cell.BindingContext != null && cell.BindingContext == lv.SelectedItem) t += " (selected)";
                Add(new Item { Element = cell, List = lv, Index = i, Data = cell.BindingContext }, indent, t);
                if (cell is ViewCell vc && vc.View != null) Walk(vc.View, indent + "  ");
            }
            if (lv.Footer is View f) Walk(f, indent); else if (lv.Footer != null) sb.AppendLine($"{indent}{lv.Footer}");
        }

        // CollectionView/CarouselView make no item views without a renderer: make them here, one per item, kept.
        static void WalkItems(ItemsView iv, string indent)
        {
            var all = iv.ItemsSource?.Cast<object>().Where(x => x != null).ToList() ?? new List<object>();
            var views = made.GetOrCreateValue(iv);
            foreach (var gone in views.Keys.Where(k => !all.Contains(k)).ToList()) { iv.RemoveLogicalChild(views[gone]); views.Remove(gone); }
            if (all.Count == 0)
            {
                if (iv.EmptyView is View ev) { if (ev.Parent == null) iv.AddLogicalChild(ev); Walk(ev, indent); }
                else if (iv.EmptyView != null) sb.AppendLine($"{indent}{iv.EmptyView}");
                return;
            }
            var carousel = iv as CarouselView;
            for (int i = 0; i < all.Count; i++)
            {
                if (carousel != null && i != carousel.Position) continue;
                var item = all[i];
                if (!views.TryGetValue(item, out var v))
                {
                    var t = iv.ItemTemplate is DataTemplateSelector s ? s.SelectTemplate(item, iv) : iv.ItemTemplate;
                    v = t == null ? new Label { Text = item.ToString() } : (View)t.CreateContent();
                    v.BindingContext = item; iv.AddLogicalChild(v); views[item] = v;
                }
                var text = carousel != null ? $"carousel item {i + 1}/{all.Count}" : $"item {i + 1}";
                if (iv is SelectableItemsView sv && (Equals(sv.SelectedItem, item) || sv.SelectedItems?.Contains(item) == true)) text += " (selected)";
                if (Tappable(v)) text += " (tap)";
                Add(new Item { Element = v, List = iv, Index = i, Data = item }, indent, text);
                foreach (var c in v.LogicalChildren.ToList()) Walk(c, indent + "  ");
            }
        }

        // A chart shows as one line per series: its label and its points in order as x=y.
        static void WalkChart(Syncfusion.SfChart.XForms.SfChart chart, string indent)
        {
            static object Value(object point, string path) => point?.GetType().GetProperty(path)?.GetValue(point);
            foreach (var s in chart.Series)
            {
                var points = s.ItemsSource?.Cast<object>().Select(p => string.Create(CultureInfo.InvariantCulture, $" {Value(p, s.XBindingPath)}={Value(p, s.YBindingPath)}"));
                Add(new Item { Element = chart }, indent, $"series \"{s.Label}\"" + string.Concat(points ?? Enumerable.Empty<string>()));
            }
        }

        static string Describe(Element e)
        {
            switch (e)
            {
                case Label l:
                    var t = l.FormattedText?.ToString() ?? l.Text;
                    return string.IsNullOrEmpty(t) && !Tappable(l) ? null : $"label \"{t}\"";
                case Entry en: return $"entry \"{en.Placeholder}\" = \"{en.Text}\"{(en.IsPassword ? " (password)" : "")}";
                case Editor ed: return $"editor \"{ed.Placeholder}\" = \"{ed.Text}\"";
                case Button b: return $"button \"{b.Text}\"";
                case ImageButton ib: return $"image-button {Source(ib.Source)}";
                case Switch s: return $"switch {(s.IsToggled ? "on" : "off")}";
                case SwitchCell sc: return $"switch \"{sc.Text}\" {(sc.On ? "on" : "off")}";
                case TextCell tc: return $"label \"{tc.Text}\"";
                case PanCardView.CardsView cv: return $"cards {cv.SelectedIndex + 1}/{cv.ItemViews.Count}";
                case Picker p:
                    return $"picker \"{p.Title}\" = \"{(p.SelectedIndex < 0 ? "" : p.Items[p.SelectedIndex])}\" (" + string.Join(" | ", p.Items.Select((x, i) => $"{i} \"{x}\"")) + ")";
                case DatePicker d: return $"date = {d.Date:yyyy-MM-dd}";
                case TimePicker tp: return $"time = {tp.Time:hh\\:mm}";
                case Image im when Tappable(im): return $"image {Source(im.Source)}";
                // Content the app loads by address: images, videos and web pages, shown without the query.
                case Image im when im.Source is UriImageSource u: return $"image {u.Uri?.GetLeftPart(UriPartial.Path)}";
                case MediaManager.Forms.VideoView vv: return $"video {vv.Source?.ToString().Split('?')[0]}";
                case WebView wv: return $"web view {wv.GetType().GetProperty("Uri")?.GetValue(wv) ?? (wv.Source as UrlWebViewSource)?.Url}";
            }
            var check = Checked(e);
            return check == null ? null : $"checkbox \"{e.GetType().GetProperty("Text")?.GetValue(e)}\" {(check == true ? "on" : "off")}";
        }

        // XF CheckBox/RadioButton and the stand-ins' check boxes: any view with an IsChecked bool.
        static bool? Checked(Element e) => e is View ? e.GetType().GetProperty("IsChecked")?.GetValue(e) as bool? : null;

        static string Source(ImageSource s) => s switch { FileImageSource f => f.File, UriImageSource u => u.Uri?.ToString(), null => "(none)", _ => s.GetType().Name };

        static string TextIn(Element e)
        {
            var texts = new List<string>();
            void Collect(Element x)
            {
                if (x is VisualElement v && !v.IsVisible) return;
                if (x is Label l && !string.IsNullOrEmpty(l.FormattedText?.ToString() ?? l.Text)) texts.Add(l.FormattedText?.ToString() ?? l.Text);
                if (x is Button b) texts.Add(b.Text);
                if (x is Image im) texts.Add(Source(im.Source));
                foreach (var c in x.LogicalChildren) Collect(c);
            }
            Collect(e);
            var s = string.Join(" / ", texts);
            return s.Length > 60 ? s.Substring(0, 60) + "…" : s;
        }

        // Focus() on a picker opens its dialog on a phone: show it as the "picker dialog".
        static void Hook(View v)
        {
            if (hooked.TryGetValue(v, out _)) return;
            hooked.Add(v, null);
            v.FocusChangeRequested += (s, a) =>
            {
                // Xamarin.Forms' Focus() returns the Result its FocusChangeRequested handlers set.
                // With no platform renderer attached, no handler would set it, and IsFocused would
                // never change. Here the handler reports success and sets IsFocused itself, the
                // way a phone's renderer would.
                a.Result = true; Focus(v, a.Focus);
                if (a.Focus) Platform.OpenPicker = v; else if (Platform.OpenPicker == v) Platform.OpenPicker = null;
            };
        }

        /// <summary>Carries out one command line (not quit). Throws ArgumentException for bad input.
        /// Run Platform.Settle() afterwards.</summary>
        public static void Do(string line)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            string Arg(int i) => parts.Length > i ? parts[i] : throw new ArgumentException("missing argument");
            string Rest(int i) => string.Join(" ", line.Trim().Split(' ', i + 1, StringSplitOptions.RemoveEmptyEntries).Skip(i));
            switch (parts[0])
            {
                case "print": break;
                case "tap": Tap(At(Arg(1))); break;
                case "type":
                    var it = At(Arg(1)).Element;
                    if (it is Entry en) Edit(en, () => { en.Text = Rest(2); ((IEntryController)en).SendCompleted(); });
                    else if (it is Editor ed) Edit(ed, () => { ed.Text = Rest(2); ((IEditorController)ed).SendCompleted(); });
                    else throw new ArgumentException("not an entry or editor");
                    break;
                case "pick":
                    if (!(At(Arg(1)).Element is Picker p)) throw new ArgumentException("not a picker");
                    var i = int.Parse(Arg(2)); Edit(p, () => p.SelectedIndex = i); break;
                case "date":
                    if (!(At(Arg(1)).Element is DatePicker d)) throw new ArgumentException("not a date picker");
                    var date = DateTime.ParseExact(Arg(2), "yyyy-MM-dd", CultureInfo.InvariantCulture); Edit(d, () => d.Date = date); break;
                case "time":
                    if (!(At(Arg(1)).Element is TimePicker tp)) throw new ArgumentException("not a time picker");
                    var time = TimeSpan.ParseExact(Arg(2), "hh\\:mm", CultureInfo.InvariantCulture); Edit(tp, () => tp.Time = time); break;
                case "toggle": Toggle(At(Arg(1)).Element); break;
                case "swipe":
                    // As a finger's pan: left to the next card, right to the previous; wraps only where cyclical.
                    if (!(At(Arg(1)).Element is PanCardView.CardsView cards)) throw new ArgumentException("not a card view");
                    if (!cards.IsPanSwipeEnabled) throw new ArgumentException("swiping is off here");
                    var to = cards.SelectedIndex + (Arg(2) == "left" ? 1 : Arg(2) == "right" ? -1 : throw new ArgumentException("swipe N left|right"));
                    var count = cards.ItemViews.Count;
                    if (cards.IsCyclical && count > 0) to = (to + count) % count;
                    if (to >= 0 && to < count) cards.SelectedIndex = to;
                    break;
                case "answer": Platform.Answer(Rest(1)); break;
                case "back": if (!Platform.Back()) Platform.Output("(back at the root: the app would close)"); break;
                case "tab":
                    var tabs = Platform.Chain().OfType<TabbedPage>().LastOrDefault() ?? throw new ArgumentException("no tabs");
                    var n = int.Parse(Arg(1));
                    if (n < 1 || n > tabs.Children.Count) throw new ArgumentException("no such tab");
                    tabs.CurrentPage = tabs.Children[n - 1]; break;
                case "wait": Platform.Wait(int.Parse(Arg(1))); break;
                default: throw new ArgumentException($"unknown command {parts[0]}");
            }
        }

        static Item At(string n)
        {
            if (!int.TryParse(n, out var i) || i < 1 || i > Items.Count) throw new ArgumentException($"no item {n}");
            return Items[i - 1];
        }

        // As a finger does: focus the view (Focused), change it, leave it (Unfocused); closes its picker dialog.
        static void Edit(View v, Action change)
        {
            if (!v.IsEnabled) throw new ArgumentException("disabled");
            Focus(v, true); change(); Focus(v, false);
            if (Platform.OpenPicker == v) Platform.OpenPicker = null;
        }

        /// <summary>
        /// IsFocused has only a read-only key. So it is set through SetValueFromRenderer, the route
        /// a platform renderer uses. This raises Focused or Unfocused only when the value actually
        /// changes.
        /// </summary>
        static void Focus(View v, bool on) { if (v.IsFocused != on) ((IElementController)v).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, on); }

        static void Toggle(Element e)
        {
            if (e is VisualElement ve && !ve.IsEnabled) throw new ArgumentException("disabled");
            if (e is Switch s) s.IsToggled = !s.IsToggled;
            else if (e is SwitchCell sc) sc.On = !sc.On;
            else if (Checked(e) is bool b) e.GetType().GetProperty("IsChecked").SetValue(e, !b);
            else throw new ArgumentException("not a switch or checkbox");
        }

        /// <summary>Taps a numbered line: button click, tap gestures, list row/item selection, or a toggle.</summary>
        public static void Tap(Item item)
        {
            var e = item.Element;
            if (e is VisualElement ve && !ve.IsEnabled) throw new ArgumentException("disabled");
            // Only SendClicked is called, which raises Clicked and runs Command. On a phone a
            // touch also raises Pressed and Released around the click, and here neither event
            // fires.
            if (e is Button || e is ImageButton) ((IButtonController)e).SendClicked();
            else if (e is View v && Tappable(v)) foreach (var g in Taps(v).ToList()) g.SendTapped(v);
            else if (item.List is ListView lv) lv.NotifyRowTapped(item.Index, (Cell)e);
            else if (item.List is SelectableItemsView sv)
            {
                if (sv.SelectionMode == SelectionMode.Single) sv.SelectedItem = item.Data;
                else if (sv.SelectionMode == SelectionMode.Multiple) { if (!sv.SelectedItems.Remove(item.Data)) sv.SelectedItems.Add(item.Data); }
            }
            else if (e is Switch || e is SwitchCell || Checked(e) != null) Toggle(e);
            else
            {
                // The touch goes to the nearest tappable view or list item around it.
                for (var p = e.Parent; p != null; p = p.Parent)
                {
                    var outer = Items.FirstOrDefault(i => i.Element == p);
                    if (outer != null && (Tappable(p) || outer.List != null)) { Tap(outer); return; }
                }
                throw new ArgumentException("nothing happens on tap");
            }
        }

        public static void Tap(int n) => Tap(At(n.ToString()));

        /// <summary>The number of the first line of the last Print that contains text (e.g. "button \"Sign in\""), or 0.</summary>
        public static int Find(string text) => Items.FindIndex(i => i.Text.Contains(text)) + 1;
    }
}
