/*
 * Declares three enums for the cross-section view tool. Members of the placement and selection
 * modes carry System.ComponentModel Description text. That attribute is read through reflection
 * and does not change ToString, which still yields names such as General or Aux.
 */
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Ribbon.V23;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using OblaLio.Ribbon;

namespace OblaLio.UserInterface
{
    public enum CrossSectionViewToolViewPlacementMode
    {
        [Description("General + Projected")]
        General,
        [Description("Auxiliary + Projected")]
        Aux,
    }

    /// <summary>
    /// This enum has no Description attributes. Its members are valued 0 to 4, with
    /// HorizontalToPlane last.
    /// </summary>
    public enum CrossSectionViewToolArrowPlacementMode
    {
        HorizontalToSheet,
        VerticalToSheet,
        PerpendicularAtReference,
        StaticOrientation,
        // Arrows horizontal to the cutting plane of a horizontal ortho view: a new member after StaticOrientation.
        HorizontalToPlane
    }

    public enum CrossSectionViewToolSelectionMode
    {
        [Description("Drawing Views Mode")]
        DrawingViews,
        [Description("Reference Geometry Mode")]
        ReferenceGeometry,
        [Description("Cut Mode")]
        Cut,
        [Description("Cut Aligned Mode")]
        CutAligned,
        [Description("Pivot Mode")]
        PlacePivot,
        [Description("Composite Mode")]
        Composite,
        [Description("Select Mode")]
        Select,
    }

}
