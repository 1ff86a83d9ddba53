/*
 * Holds the state of a floating-point dropdown slider option as bindable properties on
 * OptionBaseViewModel, exposed through IOptionDropdownSliderViewModel. It mirrors the integer
 * slider member for member, with double in place of int for Value, the bounds, the step sizes and
 * ValueFunction. Each setter hands its backing field by reference, with the new value, to the
 * inherited SetProperty, and no property reads or adjusts another, so range, step and delegate are
 * kept independently. Unset fields start at zero, false or null.
 */
using System;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// This class defines the viewmodel for the <see cref="OptionDropdownSliderViewModel"/>.
    /// </summary>
    public class OptionDropdownSliderViewModel : OptionBaseViewModel, IOptionDropdownSliderViewModel
    {
        #region Members

        // Value
        private double _value;

        // Value function
        private Func<double, double> _valueFunction;

        // Minimum (it must be set to min value to prevent odd behaviors)
        private double _minimum = double.MinValue;

        // Maximim (it must be set to max value to prevent odd behaviors)
        private double _maximum = double.MaxValue;

        // Large change
        private double _largeChange = 10;

        // Small change
        private double _smallChange = 10;

        // Text
        private string _text;

        // Image key
        private object _imageKey;

        // Image source
        private object _imageSource;

        // Image stretch
        private OptionStretch _imageStretch = OptionStretch.Uniform;

        // Image size mode
        private OptionImageSizeConstraint _imageSizeConstraint;

        // Image size
        private OptionImageSize _imageSize = (OptionImageSize)16;

        // Image position
        private OptionLayoutPosition _imagePosition;

        // Carat position
        private OptionLayoutPosition _caratPosition = OptionLayoutPosition.Right;

        // Orientation
        private OptionLayoutOrientation _orientation;

        // Horizontal alignment
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;

        // Vertical alignment
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;

        // Tick placement
        private OptionTickPlacement _tickPlacement;

        // Tick frequency
        private OptionTickFrequency _tickFrequency;

        // Sliding
        private bool _sliding;

        // Text wrapping
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;

        // Text alignment
        private OptionTextAlignment _textAlignment;

        // Trimming options
        private OptionTextTrimming _textTrimming;

        // Button treatment
        private OptionButtonTreatment _buttonTreatment;

        // Button text type
        private OptionButtonTextType _buttonTextType;

        // Animation
        private OptionBackgroundAnimation _animation;

        // Update mode
        private OptionDropdownSliderUpdateMode _updateMode;

        // Read only
        private bool _readOnly;
        #endregion

        #region Properties
        /// <inheritdoc/>
        public double Value
        {
            // Starts at 0.0, which sits inside the default range; any double written here,
            // including NaN or an infinity, is stored unchanged because nothing compares it with
            // Minimum or Maximum.
            get => _value;
            // The ref argument lets the inherited SetProperty assign the field itself; the same
            // call shape repeats in every setter of this class.
            set => SetProperty(ref _value, value);
        }

        /// <inheritdoc/>
        public double Minimum
        {
            // double.MinValue is the most negative finite double, not the smallest positive one,
            // so the default lower bound covers every finite negative value.
            get => _minimum;
            set => SetProperty(ref _minimum, value);
        }

        /// <inheritdoc/>
        public double Maximum
        {
            // With both bounds at their defaults the range covers all finite doubles; moving
            // either bound leaves Value where it is, even outside the new range.
            get => _maximum;
            set => SetProperty(ref _maximum, value);
        }

        /// <inheritdoc/>
        public double LargeChange
        {
            // The integer literal 10 converts to 10.0 here; both step sizes share that default and
            // accept any double, zero and negative numbers included.
            get => _largeChange;
            set => SetProperty(ref _largeChange, value);
        }

        /// <inheritdoc/>
        public double SmallChange
        {
            get => _smallChange;
            set => SetProperty(ref _smallChange, value);
        }

        /// <inheritdoc/>
        public Func<double, double> ValueFunction
        {
            // Maps a double to a double and is null until assigned; this class never calls it, and
            // invoking it while it is null throws NullReferenceException.
            get => _valueFunction;
            set => SetProperty(ref _valueFunction, value);
        }

        /// <inheritdoc/>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <inheritdoc/>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        /// <inheritdoc/>
        public object ImageSource
        {
            // As with ImageKey, the object type lets any value or null through, and the two image
            // properties are set independently.
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <inheritdoc/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <inheritdoc/>
        public OptionImageSize ImageSize
        {
            // Built by casting 16 to OptionImageSize instead of naming a member, so the default
            // follows whatever member holds that number in the enum.
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc/>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <inheritdoc/>
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <inheritdoc/>
        public OptionLayoutPosition CaratPosition
        {
            // Right is set explicitly here, whereas ImagePosition shares the same enum type but
            // starts at its zero value.
            get => _caratPosition;
            set => SetProperty(ref _caratPosition, value);
        }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            // HorizontalAlignment and VerticalAlignment both default to Center; the layout and
            // tick properties beside them start at zero.
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <inheritdoc/>
        public OptionTickPlacement TickPlacement
        {
            get => _tickPlacement;
            set => SetProperty(ref _tickPlacement, value);
        }

        /// <inheritdoc/>
        public OptionTickFrequency TickFrequency
        {
            get => _tickFrequency;
            set => SetProperty(ref _tickFrequency, value);
        }

        /// <inheritdoc/>
        public bool Sliding
        {
            // Starts false like ReadOnly; changing it triggers nothing else within this class.
            get => _sliding;
            set => SetProperty(ref _sliding, value);
        }

        /// <inheritdoc/>
        public OptionTextWrapping TextWrapping
        {
            // Only TextWrapping has an explicit default among the text settings; alignment and
            // trimming start at their enums' zero values.
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        /// <inheritdoc/>
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        /// <inheritdoc />
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        /// <inheritdoc />
        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }

        /// <inheritdoc />
        public OptionButtonTextType ButtonTextType
        {
            get => _buttonTextType;
            set => SetProperty(ref _buttonTextType, value);
        }

        /// <inheritdoc/>
        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        /// <inheritdoc/>
        public OptionDropdownSliderUpdateMode UpdateMode
        {
            // Stored without effect here: Value is written the same way whatever mode is selected.
            get => _updateMode;
            set => SetProperty(ref _updateMode, value);
        }

        /// <inheritdoc/>
        public bool ReadOnly
        {
            // False by default; a true value does not stop any setter in this class from accepting
            // writes.
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }
        #endregion
    }
}
