using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents a slider over a range of real values. Sliding is true while the
    /// thumb is being dragged.
    /// </summary>
    public class OptionSliderViewModel : OptionBaseViewModel
    {
        private double _value;
        public double Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        private double _minimum;
        public double Minimum
        {
            get => _minimum;
            set => SetProperty(ref _minimum, value);
        }

        /// <summary>
        /// Starts at 10, as the integer slider does.
        /// </summary>
        private double _maximum = 10;
        public double Maximum
        {
            get => _maximum;
            set => SetProperty(ref _maximum, value);
        }

        private OptionLayoutOrientation _orientation;
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        private bool _sliding;
        public bool Sliding
        {
            get => _sliding;
            set => SetProperty(ref _sliding, value);
        }
    }
}
