/*
 * Supplies the control-point children of a sketch curve, keyed by integer index. GetChildData
 * yields 0 to n-1 for the n control points of the curve's spline, ChildDataEqual matches a child
 * by its Index, and GetNewChild builds a CurveControlPoint for an index.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    #region Control Point cache

    internal abstract class ControlPointChildCache : ImplicitChildCache<ISketchCurve, ICurveControlPoint, int>
    {
        protected ControlPointChildCache(ISketchCurve parent)
            : base(parent)
        { }

        protected override IEnumerable<int> GetChildData(ISketchCurve parent)
        {
            ISpline spline = parent.TrimmedCurve.GetGeometry<ISpline>();
            // Geometry that is not a spline yields no indices, so the curve gets no control-point
            // children.
            if (spline == null)
            {
                yield break;
            }
            IList<ControlPoint> controlPoints;
            NurbsData data;
            // Only the control-point count is used here.
            spline.GetNurbsData(out data, out controlPoints);
            for (int i = 0; i < controlPoints.Count; i++)
            {
                yield return i;
            }
        }

        protected override bool ChildDataEqual(ICurveControlPoint child, int data)
        {
            return child.Index == data;
        }

        protected override ICurveControlPoint GetNewChild(ISketchCurve parent, int data)
        {
            return new CurveControlPoint(parent, data);
        }
    }
    #endregion
}
