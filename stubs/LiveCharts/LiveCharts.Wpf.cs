// Plain stand-in for LiveCharts 0.9's WPF layer (namespaces LiveCharts.Wpf, LiveCharts.Wpf.Points): axes, separators,
// series, point shapes and the tooltip keep what the program sets on them; nothing is drawn. See LiveCharts.cs.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// The lines across the chart at each step of an axis.
    /// </summary>
    public class Separator
    {
        public double Step { get; set; } = double.NaN;
        public double StrokeThickness { get; set; }
        public DoubleCollection StrokeDashArray { get; set; }
        public Brush Stroke { get; set; }
    }

    /// <summary>
    /// One axis of a chart.
    /// </summary>
    public class Axis
    {
        public string Title { get; set; }
        public Separator Separator { get; set; } = new Separator();
        public Func<double, string> LabelFormatter { get; set; }
        public double FontSize { get; set; }
        public double LabelsRotation { get; set; }
        public double MinValue { get; set; } = double.NaN;
        public double MaxValue { get; set; } = double.NaN;
        public bool DisableAnimations { get; set; }
    }

    /// <summary>
    /// The axes of one direction of a chart.
    /// </summary>
    public class AxesCollection : ObservableCollection<Axis>
    {
    }

    /// <summary>
    /// A series: its title, its values and how its points are labelled and painted.
    /// </summary>
    public abstract class Series : ISeriesView
    {
        public string Title { get; set; }
        public IChartValues Values { get; set; }
        public Brush Stroke { get; set; }
        public Brush Fill { get; set; }
        public double StrokeThickness { get; set; }
        public Func<ChartPoint, string> LabelPoint { get; set; }
    }

    public class LineSeries : Series
    {
        public Geometry PointGeometry { get; set; }
    }

    public class StepLineSeries : Series
    {
        public Geometry PointGeometry { get; set; }
    }

    public class ScatterSeries : Series
    {
        public Geometry PointGeometry { get; set; }
        public double MaxPointShapeDiameter { get; set; } = 15;
        public double MinPointShapeDiameter { get; set; } = 10;
    }

    /// <summary>
    /// The point shapes of a series, each in a unit box.
    /// </summary>
    public static class DefaultGeometries
    {
        public static Geometry None { get; } = null;
        public static Geometry Circle { get; } = Geometry.Parse("M 0,0 A 180,180 180 1 1 1,1 Z");
        public static Geometry Square { get; } = Geometry.Parse("M 1,1 h -2 v -2 h 2 z");
        public static Geometry Diamond { get; } = Geometry.Parse("M 1,0 L 2,1 1,2 0,1 z");
        public static Geometry Triangle { get; } = Geometry.Parse("M 0,1 l 1,1 h -2 Z");
        public static Geometry Cross { get; } = Geometry.Parse("M0,0 L1,1 M0,1 l1,-1");
    }

    /// <summary>
    /// The tooltip shown over a point.
    /// </summary>
    public class DefaultTooltip
    {
        public bool ShowSeries { get; set; } = true;
        public bool ShowTitle { get; set; } = true;
        public CornerRadius CornerRadius { get; set; }
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
    }

    /// <summary>
    /// The chart itself, as the WinForms host holds it.
    /// </summary>
    public class CartesianChart
    {
        public TimeSpan TooltipTimeout { get; set; } = TimeSpan.FromMilliseconds(800);
    }
}

namespace LiveCharts.Wpf.Points
{
    /// <summary>
    /// The shape drawn for one point of a scatter series.
    /// </summary>
    public class ScatterPointView
    {
        public ChartPoint Point { get; set; }
    }
}
