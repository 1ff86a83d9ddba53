// Plain stand-in for the core of LiveCharts 0.9 (namespace LiveCharts), the charting library the parameter-sweep
// chart (SrChart) and the time-varying boundary condition editor draw with. The library is not served here: these
// types keep the values, points and series the program gives them, and nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>
    /// The values of one series.
    /// </summary>
    public interface IChartValues : IList
    {
        void AddRange(IEnumerable<object> items);
    }

    /// <summary>
    /// A series as the chart holds it.
    /// </summary>
    public interface ISeriesView
    {
        string Title { get; set; }
        IChartValues Values { get; set; }
    }

    /// <summary>
    /// The values of one series, of one point type.
    /// </summary>
    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
        public ChartValues()
        {
        }

        public ChartValues(IEnumerable<T> collection) : base(collection)
        {
        }

        public void AddRange(IEnumerable<object> items)
        {
            foreach (var item in items)
                Add((T)item);
        }
    }

    /// <summary>
    /// The series of one chart.
    /// </summary>
    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
    }

    /// <summary>
    /// One point of a series as the chart shows it: its coordinates and the value it was made from.
    /// </summary>
    public class ChartPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public int Key { get; set; }
        public object Instance { get; set; }
        public ISeriesView SeriesView { get; set; }
    }
}

namespace LiveCharts.Events
{
    public delegate void DataClickHandler(object sender, ChartPoint chartPoint);
}
