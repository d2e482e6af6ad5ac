// Stand-in for the Syncfusion.SfChart.XForms title, legend and colour model: they hold the values set in XAML.
namespace Syncfusion.SfChart.XForms
{
    public class ChartTitle
    {
        public string Text { get; set; }
    }

    public class ChartLegend
    {
        public LegendPlacement DockPosition { get; set; }

        public bool ToggleSeriesVisibility { get; set; }

        public double IconWidth { get; set; }

        public double IconHeight { get; set; }
    }

    public enum LegendPlacement
    {
        Bottom
    }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
    }

    public enum ChartColorPalette
    {
        Pineapple
    }
}
