// Stand-in for Syncfusion.SfChart.XForms.SfChart (Syncfusion Essential Studio for Xamarin).
// A plain view that holds its title, axes, legend, colour model and series; it draws nothing.
// The series get the chart's BindingContext so their ItemsSource bindings resolve.
// GetAxisLabels makes the labels drawing would put on an axis (for a host to show them).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    [ContentProperty(nameof(Series))]
    public class SfChart : View
    {
        public SfChart()
        {
            Series.CollectionChanged += OnSeriesChanged;
        }

        public ChartTitle Title { get; set; }

        public ChartAxis PrimaryAxis { get; set; }

        public ChartAxis SecondaryAxis { get; set; }

        public ChartLegend Legend { get; set; }

        public ChartColorModel ColorModel { get; set; }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        // The category axis (PrimaryAxis) gets the X values of all series; a value axis gets labels
        // from Minimum to Maximum by Interval, each taken from its series' Y values when not set.
        // Every label passes through the axis's LabelCreated.
        public IList<string> GetAxisLabels(ChartAxis axis)
        {
            var labels = new List<string>();
            if (axis == PrimaryAxis)
            {
                labels.AddRange(Series.SelectMany(s => Values(s, s.XBindingPath))
                    .Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).Distinct());
            }
            else
            {
                var values = Series.Where(s => (s.YAxis ?? SecondaryAxis) == axis)
                    .SelectMany(s => Values(s, s.YBindingPath)).Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToList();
                var numerical = axis as NumericalAxis;
                var min = numerical?.Minimum ?? (values.Count > 0 ? values.Min() : 0);
                var max = numerical?.Maximum ?? (values.Count > 0 ? values.Max() : 0);
                var interval = numerical?.Interval ?? Math.Max(1, Math.Ceiling((max - min) / 5));
                for (var value = min; value <= max; value += interval)
                    labels.Add(value.ToString(CultureInfo.InvariantCulture));
            }
            return labels.Select(axis.CreateLabel).ToList();
        }

        private static IEnumerable<object> Values(ChartSeries series, string path)
        {
            if (series.ItemsSource == null || string.IsNullOrEmpty(path))
                yield break;
            foreach (var item in series.ItemsSource)
            {
                var value = item?.GetType().GetProperty(path)?.GetValue(item);
                if (value != null)
                    yield return value;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                SetInheritedBindingContext(series, BindingContext);
        }

        private void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
                return;
            foreach (ChartSeries series in e.NewItems)
                SetInheritedBindingContext(series, BindingContext);
        }
    }
}
