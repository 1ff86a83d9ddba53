/*
 * Holds the state of an option shown as an integer slider: the current value and its range,
 * orientation, tick placement and frequency, large and small step sizes, and a Sliding flag. Every
 * property writes through the base SetProperty with its backing field by reference. No setter
 * adjusts another property, so the range and the value are kept independently.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionIntegerSliderViewModel : OptionBaseViewModel, IOptionIntegerSliderViewModel
    {
        /// <inheritdoc cref="IOptionIntegerSliderViewModel.Value"/>
        private int _value;
        /// <summary>
        /// This class does not clamp Value to Minimum..Maximum. With the default range of 0 to 10,
        /// setting 15 reaches SetProperty unchanged.
        /// </summary>
        public int Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <inheritdoc cref="IOptionIntegerSliderViewModel.Minimum"/>
        private int _minimum;
        public int Minimum
        {
            get => _minimum;
            set => SetProperty(ref _minimum, value);
        }

        /// <inheritdoc cref="IOptionIntegerSliderViewModel.Maximum"/>
        private int _maximum = 10;
        public int Maximum
        {
            get => _maximum;
            set => SetProperty(ref _maximum, value);
        }

        /// <inheritdoc cref="IBaseIntegerTickSliderViewModel.Orientation"/>
        private OptionLayoutOrientation _orientation;
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <inheritdoc cref="IBaseIntegerTickSliderViewModel.Sliding"/>
        private bool _sliding;
        /// <summary>
        /// Sliding is a plain boolean with no logic attached in this class. It starts false and
        /// changes only when assigned.
        /// </summary>
        public bool Sliding
        {
            get => _sliding;
            set => SetProperty(ref _sliding, value);
        }

        /// <inheritdoc cref="IBaseIntegerTickSliderViewModel.TickPlacement"/>
        private OptionTickPlacement _tickPlacement;
        public OptionTickPlacement TickPlacement
        {
            get => _tickPlacement;
            set => SetProperty(ref _tickPlacement, value);
        }

        /// <inheritdoc cref="IBaseIntegerTickSliderViewModel.TickFrequency"/>
        private OptionTickFrequency _tickFrequency;
        public OptionTickFrequency TickFrequency
        {
            get => _tickFrequency;
            set => SetProperty(ref _tickFrequency, value);
        }

        /// <inheritdoc cref="IBaseIntegerSliderViewModel.LargeChange"/>
        private int _largeChange = 10;
        public int LargeChange
        {
            get => _largeChange;
            set => SetProperty(ref _largeChange, value);
        }

        /// <inheritdoc cref="IBaseIntegerSliderViewModel.SmallChange"/>
        private int _smallChange = 10;
        public int SmallChange
        {
            get => _smallChange;
            set => SetProperty(ref _smallChange, value);
        }
    }
}
