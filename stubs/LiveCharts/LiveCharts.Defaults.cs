// Plain stand-in for LiveCharts 0.9's default point types (namespace LiveCharts.Defaults); see LiveCharts.cs.
using System.ComponentModel;

namespace LiveCharts.Defaults
{
    /// <summary>
    /// An x, y point whose changes are announced.
    /// </summary>
    public class ObservablePoint : INotifyPropertyChanged
    {
        private double _x;
        private double _y;

        public ObservablePoint()
        {
        }

        public ObservablePoint(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X
        {
            get { return _x; }
            set { _x = value; OnPropertyChanged(nameof(X)); }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; OnPropertyChanged(nameof(Y)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
