// Stand-in for PanCardView.Controls.IndicatorsControl: a row of small frames, one per item of
// the CardsView it is added to; the selected item's frame gets SelectedIndicatorStyle, the others
// UnselectedIndicatorStyle.
using System.ComponentModel;
using Xamarin.Forms;

namespace PanCardView.Controls
{
    public class IndicatorsControl : StackLayout
    {
        public static readonly BindableProperty SelectedIndicatorStyleProperty = BindableProperty.Create(
            nameof(SelectedIndicatorStyle), typeof(Style), typeof(IndicatorsControl), null,
            propertyChanged: (b, o, n) => ((IndicatorsControl)b).Refresh());

        public static readonly BindableProperty UnselectedIndicatorStyleProperty = BindableProperty.Create(
            nameof(UnselectedIndicatorStyle), typeof(Style), typeof(IndicatorsControl), null,
            propertyChanged: (b, o, n) => ((IndicatorsControl)b).Refresh());

        private CardsView cards;

        public IndicatorsControl()
        {
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.Center;
        }

        public Style SelectedIndicatorStyle
        {
            get => (Style)GetValue(SelectedIndicatorStyleProperty);
            set => SetValue(SelectedIndicatorStyleProperty, value);
        }

        public Style UnselectedIndicatorStyle
        {
            get => (Style)GetValue(UnselectedIndicatorStyleProperty);
            set => SetValue(UnselectedIndicatorStyleProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (cards != null)
                cards.PropertyChanged -= OnCardsChanged;
            cards = Parent as CardsView;
            if (cards != null)
                cards.PropertyChanged += OnCardsChanged;
            Refresh();
        }

        private void OnCardsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == CardsView.SelectedIndexProperty.PropertyName || e.PropertyName == nameof(CardsView.ItemViews))
                Refresh();
        }

        private void Refresh()
        {
            var count = cards?.ItemViews.Count ?? 0;
            while (Children.Count > count)
                Children.RemoveAt(Children.Count - 1);
            while (Children.Count < count)
                Children.Add(new Frame { WidthRequest = 10, HeightRequest = 10, CornerRadius = 5, Padding = 0, HasShadow = false });
            for (int i = 0; i < count; i++)
                Children[i].Style = i == cards.SelectedIndex ? SelectedIndicatorStyle : UnselectedIndicatorStyle;
        }
    }
}
