using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The visibility filter test of a body display's wire items (BodyDisplay.WalkPoly/WalkCurve): an
    /// item passes when its visibility has a bit of the filter.
    /// </summary>
    public static class RenderingVisibilityExtensions
    {
        public static bool IsVisible(this IRenderingPoly poly, Visibility filter)
        {
            return (poly.Visibility & filter) != 0;
        }

        public static bool IsVisible(this IRenderingCurve curve, Visibility filter)
        {
            return (curve.Visibility & filter) != 0;
        }
    }
}
