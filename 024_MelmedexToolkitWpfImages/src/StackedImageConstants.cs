using System.Windows;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Constants for dynamic stacked icon creation.
    /// </summary>
    public static class StackedImageConstants
    {
        /// <summary>
        /// Standard target size for a final icon.
        /// </summary>
        private const double _finalIconTargetSize = 24.0;

        /// <summary>
        /// Standard target size for a centered icon.
        /// </summary>
        private const double _centeredIconTargetSize = 18.0;

        /// <summary>
        /// Standard target size for a corner icon.
        /// </summary>
        private const double _cornerIconTargetSize = 10.0;

        /// <summary>
        /// Cutout layer has a larger outline, based on this percentage. 
        /// Cutout diameter = (Corner Icon Height + MaxOutline + 1 pixel (eliminates clipping on cutout))/Cutout Diameter Percentage
        /// Cutout diameter = ( 10 + 2 + 1 ) / 1.3
        /// </summary>
        private const double _cutoutDiameterPercentage = 1.3;

        /// <summary>
        /// Base constant for relative corner icon offset. 
        /// Corner Icon Offset = Corner Icon Height + MaxOutline + 1 pixel (eliminates clipping on cutout)
        /// </summary>
        private const double _cornerIconOffset = 0.5833333333333334;

        /// <summary>
        /// Base constant for relative corner icon size. 
        /// </summary>
        private const double _cornerIconEdgeLength = 0.4166666666666667;

        /// <summary>
        /// Base constant for relative centered icon size. 
        /// </summary>
        private const double _centeredIconEdgeLength = 0.75;

        /// <summary>
        /// Base constant for relative centered icon top corner offset. 
        /// </summary>
        private const double _centeredIconTopLeftOffset = 0.125;

        /// <summary>
        /// Face Centered Position Icon.
        /// </summary>
        public static readonly Point CenteredIconTopLeftCorner = new(_centeredIconTopLeftOffset, _centeredIconTopLeftOffset);

        /// <summary>
        /// Face Centered Icon Size.
        /// </summary>
        public static readonly Size CenteredIconSize = new(_centeredIconEdgeLength, _centeredIconEdgeLength);

        /// <summary>
        /// Corner Icons Size.
        /// </summary>
        public static readonly Size CornerIconSize = new(_cornerIconEdgeLength, _cornerIconEdgeLength);

        /// <summary>
        /// Final Icon size.
        /// </summary>
        public static readonly Size FullIconSize = new(1, 1);

        /// <summary>
        /// Top Left Corner of Icon.
        /// </summary>
        public static readonly Point TopLeftCornerPositon = new(0, 0);

        /// <summary>
        /// Top Right Corner of Icon.
        /// </summary>
        public static readonly Point TopRightCornerPositon = new(_cornerIconOffset, 0);

        /// <summary>
        /// Bottom Right Corner of Icon.
        /// </summary>
        public static readonly Point BottomRightCornerPositon = new(_cornerIconOffset, _cornerIconOffset);

        /// <summary>
        /// Bottom Left Corner of Icon.
        /// </summary>
        public static readonly Point BottomLeftCornerPositon = new(0, _cornerIconOffset);

        /// <summary>
        /// Cutout layer has a larger outline, based on this percentage. 
        /// Cutout diameter = (Corner Icon Height + MaxOutline + 1 pixel (eliminates clipping on cutout))/Cutout Diameter Percentage
        /// Cutout diameter = ( 10 + 2 + 1 ) / 1.3
        /// </summary>
        public static readonly double CutoutDiameterPercentage = _cutoutDiameterPercentage;

    }
}
