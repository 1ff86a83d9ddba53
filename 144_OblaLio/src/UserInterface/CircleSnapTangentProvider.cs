/*
 * Offers at most one snap candidate per query while a circle is being drawn. It projects the
 * cursor onto the curve under it and asks TangencyHelper for a position on that curve relative to
 * the handler's start vertex. That position is yielded only when it lies within the snap hit
 * distance of the cursor. The handler supplies both the vertex state and the interaction context.
 */
using System.Collections.Generic;
using OblaLio.UserInterface.Snap;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class CircleSnapTangentProvider : ISnapProvider
    {
        readonly CircleHandler handler;

        public CircleSnapTangentProvider(CircleHandler handler)
        {
            this.handler = handler;
        }
        #region Implementation of ISnapProvider

        public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // Find the tangent point
            ITrimmedCurve curve = snapInfo.TrimmedCurve;
            // Nothing is offered without a curve under the cursor, before any vertex exists, or
            // when no mouse operation is in progress.
            if (curve != null && handler.Vertices.Count > 0 && handler.MouseOperation != MouseOperation.None)
            {
                ICurveEvaluation point;
                // The helper receives the cursor's projection onto the curve, not the raw cursor
                // position.
                ParamPoint snapPoint = new ParamPoint(curve, curve.ProjectPoint(cursorPoint).Param);

                if (TangencyHelper.GetPerpendicularPosition(handler.StartVertex, snapPoint, out point) &&
                    (point.Point - cursorPoint).Magnitude < snapInfo.HitDistance)
                {
                    yield return new TangentSnapInstance(new ParamPoint(curve, point.Param), Category);
                }
            }
        }

        public bool NeedsCurve
        {
            get
            {
                return true;
            }
        }

        public SnapCategory Category
        {
            get
            {
                return SnapCategory.SnapCurveParallel;
            }
        }

        public void Reset()
        {
        }

        public IInteractionContext CurrentContext
        {
            get
            {
                return handler.CurrentContext;
            }
        }

        #endregion
    }
}
