// Stand-in for the Syncfusion.SfChart.XForms axis types (ChartAxis, CategoryAxis, NumericalAxis),
// their styles and ChartAxisLabelEventArgs. They hold the values they are given; LabelCreated is
// raised for each label when SfChart.GetAxisLabels makes the labels of the axis.
using System;

namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartAxis
    {
        public ChartAxisTickStyle MajorTickStyle { get; set; }

        public ChartAxisLabelStyle LabelStyle { get; set; }

        public ChartLineStyle AxisLineStyle { get; set; }

        public event EventHandler<ChartAxisLabelEventArgs> LabelCreated;

        internal string CreateLabel(string content)
        {
            var args = new ChartAxisLabelEventArgs { LabelContent = content };
            LabelCreated?.Invoke(this, args);
            return args.LabelContent;
        }
    }

    public class CategoryAxis : ChartAxis
    {
    }

    public class NumericalAxis : ChartAxis
    {
        public double? Minimum { get; set; }

        public double? Maximum { get; set; }

        public double? Interval { get; set; }
    }

    public class ChartAxisTickStyle
    {
        public double TickSize { get; set; }
    }

    public class ChartAxisLabelStyle
    {
    }

    public class ChartLineStyle
    {
        public double StrokeWidth { get; set; }
    }

    public class ChartAxisLabelEventArgs : EventArgs
    {
        public string LabelContent { get; set; }
    }
}
