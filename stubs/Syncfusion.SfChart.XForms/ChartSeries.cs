// Stand-in for Syncfusion.SfChart.XForms.ChartSeries and LineSeries: they keep the data source and
// the property paths of the X and Y values they are given, and the look set in XAML.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        public string Label { get; set; }

        public ChartLegendIcon LegendIcon { get; set; }

        public bool EnableTooltip { get; set; }

        public bool EnableAnimation { get; set; }

        public DataTemplate TooltipTemplate { get; set; }

        // The value axis of this series; null means the chart's SecondaryAxis.
        public ChartAxis YAxis { get; set; }
    }

    public class LineSeries : ChartSeries
    {
        public double StrokeWidth { get; set; }

        public ChartDataMarker DataMarker { get; set; }
    }

    public class ChartDataMarker
    {
        public double MarkerWidth { get; set; }

        public double MarkerHeight { get; set; }

        public bool ShowLabel { get; set; }

        public bool ShowMarker { get; set; }

        public Color MarkerBorderColor { get; set; }

        public double MarkerBorderWidth { get; set; }

        public Color MarkerColor { get; set; }
    }

    public enum ChartLegendIcon
    {
        Circle
    }
}
