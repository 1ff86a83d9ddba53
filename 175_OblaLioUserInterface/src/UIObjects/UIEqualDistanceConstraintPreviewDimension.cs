/*
 * Shows an equal-distance constraint as a marker instead of a value. The dimension text is removed
 * at construction, and rendering draws a target sprite or an anchor sprite, chosen by IsTarget.
 * The sprite sits 10 screen pixels to the side of the dimension line's midpoint, perpendicular to
 * the line within the dimension plane.
 */
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using System.Windows.Forms;
using System.Drawing;


namespace UIObjects
{
    public sealed class UIEqualDistanceConstraintPreviewDimension : UIDimension
    {
        bool _isTarget;
        public UIEqualDistanceConstraintPreviewDimension(UIObject parent, IUIDimensionGeometry geometry, Point3D endPoint, bool isTarget)
            : base(parent, geometry, true)
        {
            _isTarget = isTarget;
            TargetPoint = endPoint;
            // Removing the text child leaves the sprite as the only visible output of this
            // dimension.
            Remove(DimensionText);
        }


        public bool IsTarget
        {
            get { return _isTarget; }
            set
            {
                _isTarget = value;
            }

        }
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ITrimmedCurve dimensionCurve = DimensionLine.GetCurve(render, render.PixelSize, GetPlane(render));
            // Without a dimension curve there is no midpoint to anchor the sprite, so nothing is
            // drawn.
            if (dimensionCurve == null)
                return false;
            Point3D midPoint = dimensionCurve.MidPoint;
            ILine baseCurve = dimensionCurve.Curve.Geometry as ILine;
            // Crossing the line direction with the plane normal gives a direction in the plane at
            // right angles to the line.
            Vector vector = Vector.Cross(baseCurve.Direction, GetPlane(render).DirZ);
            Point3D offsetPoint = midPoint + vector;
            Point3D screenPoint = render.GetScreenPoint(midPoint);
            Vector screenDirection = render.GetScreenPoint(offsetPoint) - screenPoint;
            // The screen-space direction is normalised, so the next line moves exactly 10 pixels,
            // whatever the zoom.
            screenDirection /= screenDirection.Magnitude;
            Point3D snapPoint = screenPoint + 10.0 * screenDirection;
            if (IsTarget)
            {
                SnapAnnotation.RenderSpriteInScreenSpace(render, "OblaLio.Resources.Target16.png", snapPoint, Color.Empty);
            }
            else
            {
                SnapAnnotation.RenderSpriteInScreenSpace(render, "OblaLio.Resources.Anchor16.png", snapPoint, Color.Empty);
            }
            return false;
        }     
    }
}
