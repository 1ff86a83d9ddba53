/*
 * Offers the center of a curve as a point snap. For each evaluation that OriginPoint returns for
 * the trimmed curve, it yields one point instance under the center category. Nothing is offered
 * when there is no trimmed curve. Nothing is offered either when the super-sketch selection filter
 * is on and the hovered candidate evaluates to a datum point.
 */
#region Using directives

using System.Collections.Generic;

using OblaLio.Geometry;

using OblaLio.Properties;

using System.Linq;


#endregion

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// A SnapProvider for the center of a periodic curve.
    /// </summary>
    class SnapPeriodicCurveCenter : SnapProvider
    {
        public SnapPeriodicCurveCenter(IInteractionContext context) : base(context)
        {
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (snapInfo.TrimmedCurve == null)
            {
                yield break;
            }
            // With that filter active, a datum point under the cursor takes precedence, so no
            // center is offered over it.
            if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter && snapInfo.Candidate.Eval is IDatumPoint)
            {
                yield break;
            }
            var points = OriginPoint.GetCurvePoints(snapInfo.TrimmedCurve);
            // Each evaluation becomes one instance at its point; no filtering by the cursor is
            // done.
            foreach (var instance in points.Select(evaluation => new SnapPointInstance(evaluation.Point, Category)))
            {
                yield return instance;
            }
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapCenter; }
        }
    }
}
