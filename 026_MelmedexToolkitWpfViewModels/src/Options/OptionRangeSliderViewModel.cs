/*
 * Holds the bindable state of a two-thumb range slider: a low and a high value inside a minimum
 * and maximum, the step sizes, the layout orientation and a sliding flag. Each property writes
 * through the inherited SetProperty with its backing field. The setters do not clamp or order
 * anything, so a low value above the high value, or outside the bounds, is stored exactly as
 * given.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionRangeSliderViewModel : OptionBaseViewModel, IOptionRangeSliderViewModel
    {
        /// <summary>
        /// The default selection covers 40 to 60, which sits inside the default bounds of 0 to 100
        /// set on the next fields.
        /// </summary>
        private double _lowValue = 40;
        private double _highValue = 60;
        private double _minimum = 0;
        private double _maximum = 100;
        /// <summary>
        /// With no initializer, orientation starts at the enum member whose value is zero.
        /// </summary>
        private OptionLayoutOrientation _orientation;
        private bool _sliding = false;
        /// <summary>
        /// Both step sizes start at 10, so on the default 0 to 100 range either step covers a tenth
        /// of the span.
        /// </summary>
        private double _largeChange = 10;
        private double _smallChange = 10;

        /// <inheritdoc/>
        public double LowValue
        {
            get => _lowValue;
            set => SetProperty(ref _lowValue, value);
        }

        /// <inheritdoc/>
        public double HighValue
        {
            get => _highValue;
            set => SetProperty(ref _highValue, value);
        }

        /// <inheritdoc/>
        public double Minimum
        {
            get => _minimum;
            set => SetProperty(ref _minimum, value);
        }

        /// <inheritdoc/>
        public double Maximum
        {
            get => _maximum;
            set => SetProperty(ref _maximum, value);
        }

        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <inheritdoc/>
        public bool Sliding
        {
            get => _sliding;
            set => SetProperty(ref _sliding, value);
        }

        /// <inheritdoc/>
        public double LargeChange
        {
            get => _largeChange;
            set => SetProperty(ref _largeChange, value);
        }

        /// <inheritdoc/>
        public double SmallChange
        {
            get => _smallChange;
            set => SetProperty(ref _smallChange, value);
        }
    }
}
