// Plain stand-in for LiveCharts 0.9's WinForms host (namespace LiveCharts.WinForms): an empty control that keeps
// the series and axes the program adds; nothing is drawn and no point is ever clicked. See LiveCharts.cs.
using System.Windows.Media;
using LiveCharts.Events;
using LiveCharts.Wpf;

namespace LiveCharts.WinForms
{
    public class CartesianChart : System.Windows.Forms.UserControl
    {
        public SeriesCollection Series { get; set; } = new SeriesCollection();
        public AxesCollection AxisX { get; set; } = new AxesCollection();
        public AxesCollection AxisY { get; set; } = new AxesCollection();
        public bool DisableAnimations { get; set; }
        public LiveCharts.Wpf.CartesianChart Base { get; } = new LiveCharts.Wpf.CartesianChart();
        public Brush Background { get; set; }
        public DefaultTooltip DataTooltip { get; set; }

        public event DataClickHandler DataClick
        {
            add { }
            remove { }
        }
    }
}
