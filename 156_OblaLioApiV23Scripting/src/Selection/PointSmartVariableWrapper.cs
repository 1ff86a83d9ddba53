/*
 * Presents a point selection smart variable as a point item: the first evaluation, taken as a
 * segment point, gives the location, and the first wrapped item gives the object.
 */
using System.Linq;

using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Internal;
using ISegmentPoint = OblaLio.ISegmentPoint;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PointSmartVariableWrapper : SelectionSmartVariableWrapper, IPointItem
    {
        private ISegmentPoint SegPoint
        {
            // The as cast leaves null when there is no evaluation or the first one is not a
            // segment point.
            get { return this.GetEvaluations().FirstOrDefault() as ISegmentPoint; }
        }

        internal PointSmartVariableWrapper(OblaLio.IScriptSmartVariable smartVariable) : base(smartVariable)
        {
            
        }

        public OblaLio.Api.V23.Geometry.Point Point
        {
            get
            {
                // A null segment point falls through the null-conditional to the geometry origin,
                // so the getter yields the origin rather than failing.
                var point = ((OblaLio.Geometry.ICurveEvaluation)this.SegPoint)?.Point ?? OblaLio.Geometry.Point3D.Origin;
                return OblaLio.Api.V23.Geometry.Point.Wrap(point);
            }
        }

        public IDocObject Object
        {
            get
            {
                return this.Items.FirstOrDefault();
            }
        }
    }
}
