using System.Windows;
using Melmedex.Toolkit.Wpf.Controls.Geometry;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// Places the flyout of a radial item beside the item's wedge and gives the flyout's outline.
    /// </summary>
    public interface IMelmedexRadialFlyoutPlacement
    {
        /// <summary>
        /// Gets the rectangle a flyout of <paramref name="size"/> takes beside <paramref name="wedge"/>.
        /// </summary>
        Rect GetLocation(RadialWedgeDefinition wedge, Size size);

        /// <summary>
        /// Gets the outline of a flyout whose content is at <paramref name="content"/>, pointing at <paramref name="wedge"/>.
        /// </summary>
        System.Windows.Media.Geometry GetShape(RadialWedgeDefinition wedge, Rect content, Thickness padding, CornerRadius cornerRadius);
    }
}
