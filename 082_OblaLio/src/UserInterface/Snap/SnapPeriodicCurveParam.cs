/*
 * Offers snap points at quarter turns around a full circle. Only a trimmed curve whose underlying
 * curve is a circle and whose interval spans 2π within angular accuracy qualifies. Arcs and other
 * curves yield nothing. The circle is evaluated from parameter 0 in steps of π/2 while the
 * parameter stays below 2π. The instances are reported under the SnapMidpoint category.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.UserInterface;

using OblaLio.Properties;

namespace OblaLio.UserInterface.Snap
{
    class SnapPeriodicCurveParam : SnapProvider
    {    
        const double paramIncrement = Math.PI / 2; // 90 Degree

        public SnapPeriodicCurveParam(IInteractionContext context) : base(context)
        {
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (!IsCurve(snapInfo))
            {
                yield break;
            }

            var circle = snapInfo.TrimmedCurve.GetCurve<ICircle>();
            if (circle != null)
            {
                // A partial arc would have some quarter points off the trimmed curve, so only full
                // circles pass.
                var chkAngle = Accuracy.EqualAngles(snapInfo.TrimmedCurve.Interval.Span, 2 * Math.PI);
                if (!chkAngle)
                    yield break;

                double param = 0;
                // Starting at 0 and adding π/2 while below 2π visits 0, π/2, π and 3π/2.
                while (param < 2 * Math.PI)
                {
                    var pos = circle.Evaluate(param).Point;

                    SnapInstance instance = new SnapPeriodicCurveParamInstance(pos, Category);
                    yield return instance;

                    param += paramIncrement;
                }
            }
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapMidpoint; }
        }
    }
}
