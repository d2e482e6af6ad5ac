// Stand-in for PanCardView's CardsView and CarouselView: one child view per item of ItemsSource,
// made from ItemTemplate (or the template a DataTemplateSelector picks) with the item as its
// BindingContext; only the selected item's view is visible. SelectedIndex and SelectedItem follow
// each other, a SlideShowDuration above 0 moves to the next item every that many milliseconds
// while the view is on a page, and children added by the app (indicators) stay on top.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace PanCardView
{
    public class CardsView : AbsoluteLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(CardsView), null,
            propertyChanged: (b, o, n) => ((CardsView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView), null,
            propertyChanged: (b, o, n) => ((CardsView)b).BuildItemViews());

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex), typeof(int), typeof(CardsView), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CardsView)b).OnSelectedIndexChanged());

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            nameof(SelectedItem), typeof(object), typeof(CardsView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CardsView)b).OnSelectedItemChanged());

        /// <summary>
        /// Only stored in this stub, which handles no pan gesture, so the user can never swipe to
        /// another card, unlike PanCardView, where a horizontal pan moves to the next or previous
        /// card while this is true.
        /// </summary>
        public static readonly BindableProperty IsPanSwipeEnabledProperty = BindableProperty.Create(
            nameof(IsPanSwipeEnabled), typeof(bool), typeof(CardsView), true);

        public static readonly BindableProperty IsCyclicalProperty = BindableProperty.Create(
            nameof(IsCyclical), typeof(bool), typeof(CardsView), false);

        public static readonly BindableProperty SlideShowDurationProperty = BindableProperty.Create(
            nameof(SlideShowDuration), typeof(int), typeof(CardsView), 0,
            propertyChanged: (b, o, n) => ((CardsView)b).StartSlideShow());

        private readonly List<View> itemViews = new List<View>();
        private IList items = new object[0];
        private bool slideShowRunning;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public bool IsPanSwipeEnabled
        {
            get => (bool)GetValue(IsPanSwipeEnabledProperty);
            set => SetValue(IsPanSwipeEnabledProperty, value);
        }

        public bool IsCyclical
        {
            get => (bool)GetValue(IsCyclicalProperty);
            set => SetValue(IsCyclicalProperty, value);
        }

        public int SlideShowDuration
        {
            get => (int)GetValue(SlideShowDurationProperty);
            set => SetValue(SlideShowDurationProperty, value);
        }

        /// <summary>
        /// The views made for the items, in the order of ItemsSource.
        /// </summary>
        public IReadOnlyList<View> ItemViews => itemViews;

        private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newItems is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            BuildItemViews();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildItemViews();

        private void BuildItemViews()
        {
            foreach (var view in itemViews)
                Children.Remove(view);
            itemViews.Clear();
            items = ItemsSource?.Cast<object>().ToList() ?? new List<object>();

            for (int i = 0; i < items.Count; i++)
            {
                var view = CreateItemView(items[i]);
                SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
                SetLayoutFlags(view, AbsoluteLayoutFlags.All);
                itemViews.Add(view);
                Children.Insert(i, view);
            }
            OnPropertyChanged(nameof(ItemViews));

            var index = SelectedItem != null ? items.IndexOf(SelectedItem) : -1;
            if (index < 0)
                index = items.Count == 0 ? -1 : Math.Max(0, Math.Min(SelectedIndex, items.Count - 1));
            if (index == SelectedIndex)
                OnSelectedIndexChanged();
            else
                SelectedIndex = index;
        }

        private View CreateItemView(object item)
        {
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View ?? new ContentView();
            view.BindingContext = item;
            return view;
        }

        private void OnSelectedIndexChanged()
        {
            var index = SelectedIndex;
            for (int i = 0; i < itemViews.Count; i++)
                itemViews[i].IsVisible = i == index;
            var item = index >= 0 && index < items.Count ? items[index] : null;
            if (!Equals(SelectedItem, item))
                SelectedItem = item;
        }

        private void OnSelectedItemChanged()
        {
            var index = items.IndexOf(SelectedItem);
            if (index >= 0 && index != SelectedIndex)
                SelectedIndex = index;
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            StartSlideShow();
        }

        private void StartSlideShow()
        {
            if (slideShowRunning || SlideShowDuration <= 0 || Parent == null)
                return;
            slideShowRunning = true;
            Device.StartTimer(TimeSpan.FromMilliseconds(SlideShowDuration), () =>
            {
                if (SlideShowDuration <= 0 || Parent == null)
                    return slideShowRunning = false;
                if (items.Count > 1 && (IsCyclical || SelectedIndex < items.Count - 1))
                    SelectedIndex = (SelectedIndex + 1) % items.Count;
                return true;
            });
        }
    }

    /// <summary>
    /// Empty in this stub, so it behaves just like CardsView, unlike PanCardView, where
    /// CarouselView moves its cards sideways as a carousel rather than as stacked cards.
    /// </summary>
    public class CarouselView : CardsView
    {
    }
}
