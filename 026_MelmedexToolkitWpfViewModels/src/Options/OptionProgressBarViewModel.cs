/*
 * Holds the display settings of a progress bar option: its alignment, current value, working flag,
 * percentage visibility and state. Each setter hands its backing field by reference, the new value
 * and the property name to the inherited SetProperty, which is left to store and announce the
 * change.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Exposes the view model for an option progress bar.
    /// </summary>
    public class OptionProgressBarViewModel : OptionBaseViewModel, IOptionProgressBarViewModel
    {
        /// <summary>
        /// Until a caller sets them, the bar is placed left horizontally and centred vertically.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Left;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        private double _value;
        private bool _isWorking;
        private bool _showPercentage;
        /// <summary>
        /// Starts at the default value of OptionProgressBarState.
        /// </summary>
        private OptionProgressBarState _state;

        /// <see cref="IOptionProgressBarViewModel.HorizontalAlignment"/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            // nameof keeps the reported name matched to the property if it is renamed.
            set => SetProperty(ref _horizontalAlignment, value, nameof(HorizontalAlignment));
        }

        /// <see cref="IOptionProgressBarViewModel.VerticalAlignment"/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value, nameof(VerticalAlignment));
        }

        /// <see cref="IOptionProgressBarViewModel.Value"/>
        public double Value
        {
            get => _value;
            // No range or clamping is applied here, so any double reaches SetProperty unchanged.
            set => SetProperty(ref _value, value, nameof(Value));
        }

        /// <see cref="IOptionProgressBarViewModel.IsWorking"/>
        public bool IsWorking
        {
            get => _isWorking;
            set => SetProperty(ref _isWorking, value, nameof(IsWorking));
        }

        /// <see cref="IOptionProgressBarViewModel.ShowPercentage"/>
        public bool ShowPercentage
        {
            get => _showPercentage;
            set => SetProperty(ref _showPercentage, value, nameof(ShowPercentage));
        }

        /// <see cref="IOptionProgressBarViewModel.State"/>
        public OptionProgressBarState State
        {
            get => _state;
            set => SetProperty(ref _state, value, nameof(State));
        }
    }
}
