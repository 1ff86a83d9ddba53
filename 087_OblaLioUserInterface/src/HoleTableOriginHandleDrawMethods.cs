/*
 * Shows and selects the origin of a hole table. Draw acts only for a highlight style and a parent
 * table that is not degenerate, and then renders a highlighted ball sprite at the table frame's
 * origin. GetSelectionHit applies the same table check. It treats the origin as a disc on the
 * frame's XY plane whose radius is twice the extension-line gap from the table's detail settings.
 * For example, a gap of 1.5 gives a radius of 3.0.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IHoleTableOriginHandle))]
    public class HoleTableOriginHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var evaluation = data.Master;
            var scene = data.Scene;
            var style = data.SelectionStyle;
            // With no highlight nothing is drawn, so the origin marker is visible only in a
            // highlight style.
            if (!style.IsHighlight)
                return;

            if (!(evaluation is IHoleTableOriginHandle holeTableOriginHandle) || holeTableOriginHandle.Parent is null || holeTableOriginHandle.Parent.IsDegenerate)
                return;

            DrawHoleTableOrigin(holeTableOriginHandle, scene, style);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            if (!(subject is IHoleTableOriginHandle holeTableOriginHandle))
                return null;

            IHoleTable holeTable = holeTableOriginHandle.Parent;
            if (holeTable is null || holeTable.IsDegenerate)
                return null;

            IFrame frame = holeTable.Frame;
            IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            // The settings are cast to IUserDetailSettings, so any other settings type throws
            // InvalidCastException here.
            double extensionLineGap = ((IUserDetailSettings)DetailSettingsHelper.GetSettings(holeTable)).ExtensionLineGap;
            
            Point3D hitPoint;
            // The disc test uses the cursor ray and its hit radius as tolerance.
            if (CurveHelper.SelectCircleInclusive(frame.Origin, 2 * extensionLineGap, plane, cursorRay.Ray, cursorRay.HitRadius, out hitPoint))
            {
                double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                return new SelectionHit(holeTableOriginHandle, hitPoint, param);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped => false;

        static void DrawHoleTableOrigin(IHoleTableOriginHandle holeTableOriginHandle, GraphicsScene scene, SelectionStyle selectionStyle)
        {
            IFrame frame = holeTableOriginHandle.Parent.Frame;
            SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallLargeColoredHighlit.png", frame.Origin);
        }
    }
}
