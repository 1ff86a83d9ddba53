/*
 * Holds the appearance of an option drawn as a line: its type, size, colour, orientation and
 * whether the theme foreground is used. Each property writes through the base SetProperty with its
 * backing field by reference. The values are independent of one another in this class, and
 * orientation defaults to Horizontal.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionLineGroupViewModel : OptionBaseViewModel, IOptionLineGroupViewModel
    {
        private OptionLineType _lineType;
        private OptionLineSize _lineSize;
        /// <summary>
        /// The colour is a System.Drawing.Color, whose default is Color.Empty, and
        /// UseThemeForeground starts false. This class does not choose between the two; that is
        /// left to whatever reads both.
        /// </summary>
        private System.Drawing.Color _lineColor;
        private bool _useThemeForeground;
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Horizontal;

        ///<inheritdoc cref="IOptionLineGroupViewModel.LineType"/>
        public OptionLineType LineType
        {
            get => _lineType;
            set => SetProperty(ref _lineType, value);
        }

        ///<inheritdoc cref="IOptionLineGroupViewModel.LineSize"/>
        public OptionLineSize LineSize
        {
            get => _lineSize;
            set => SetProperty(ref _lineSize, value);
        }

        ///<inheritdoc cref="IOptionLineGroupViewModel.LineColor"/>
        public System.Drawing.Color LineColor
        {
            get => _lineColor;
            set => SetProperty(ref _lineColor, value);
        }

        ///<inheritdoc cref="IOptionLineGroupViewModel.UseThemeForeground"/>
        public bool UseThemeForeground
        {
            get => _useThemeForeground;
            set => SetProperty(ref _useThemeForeground, value);
        }

        ///<inheritdoc cref="IOptionLineGroupViewModel.Orientation"/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }
    }
}
