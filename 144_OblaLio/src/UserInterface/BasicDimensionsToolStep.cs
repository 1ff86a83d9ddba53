/*
 * Lists the tool's steps, with values in declaration order: PlaceAnnotationPlane is 0, Complete is
 * 19 and Init is 20. Because of this, default(BasicDimensionsToolStep) and a zeroed field read
 * PlaceAnnotationPlane, not Init. A variable holds Init only once it is assigned.
 */
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;
using static OblaLio.UserInterface.FeatureControlFrameTool;

namespace OblaLio.UserInterface
{
    public enum BasicDimensionsToolStep
    {
        PlaceAnnotationPlane,
        SelectPatternMember,
        PlaceLinearPatternStepX,
        PlaceLinearPatternStepY,
        PlaceCircularPatternStepAngle,
        SelectCompositeFeatureFace,
        PlaceCompositeFeatureRadius,
        PlaceCompositeFeatureWidth,
        PlaceDistanceToAxisX,
        PlaceDistanceToAxisY,
        PlaceDistanceToAxisZ,
        SelectDatumTargetsSetMember,
        PlaceDatumTargetsSetStepAngle,
        PlaceX,
        PlaceY,
        PlaceZ,
        PlaceU,
        PlaceV,
        PlaceW,
        Complete,
        // The tool's starting step, before any placement (its own, after Complete).
        Init
    }
}
