/*
 * Holds the settings of a line option (its type, size, colour and whether the theme foreground is
 * used) in backing fields, and each property passes its field by reference to the inherited
 * SetProperty.
 */
using System.Drawing;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionLineViewModel : OptionBaseViewModel, IOptionLineViewModel
    {
        private OptionLineType _lineType;        
        private OptionLineSize _lineSize;
        /// <summary>
        /// This is System.Drawing.Color, not the WPF media colour type, so a WPF view needs a
        /// conversion to paint with it.
        /// </summary>
        private Color _lineColor;
        private bool _useThemeForeground;        

        /// <inheritdoc/>
        public OptionLineType LineType { get => _lineType; set => SetProperty(ref _lineType, value); }

        /// <inheritdoc/>
        public OptionLineSize LineSize { get => _lineSize; set => SetProperty(ref _lineSize, value); }

        /// <inheritdoc/>
        public Color LineColor { get => _lineColor; set => SetProperty(ref _lineColor, value); }

        /// <inheritdoc/>
        public bool UseThemeForeground { get => _useThemeForeground; set => SetProperty(ref _useThemeForeground, value); }        
    }
}
