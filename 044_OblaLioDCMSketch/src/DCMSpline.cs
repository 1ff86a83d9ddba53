/*
 * Wraps a spline sketch curve for the solver. Change queues a spline modification record through
 * the owner with no transform data, and Update passes a mask to the owner when it is a spline
 * proxy.
 */
using System.Runtime.CompilerServices;

namespace OblaLio.DCMSketch
{
    public class DCMSpline : DCMGeometry, IDCMSpline, IDCMGeometry, IHasGenericDCMProxy
    {
        public DCMSpline(IDCMSketchCurveProxy dcmColl) : base(dcmColl)
        {
        }

        public override DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomSpline;
        }

        public void Change()
        {
            var dcmChange = new DCMChangeRecord
            {
                Geometry = this,
                ChangeType = DCMChangeType.dcmChangeTypeSplineModification,
                Transform = null
            };
            ownerCollection.AddChangeRecord(dcmChange, false);
        }

        public void Update(DCMSplineMask mask)
        {
            var spline = ownerCollection as IDCMSplineProxy;
            // Owners that are not an IDCMSplineProxy are skipped without error.
            spline?.UpdateDefinition(mask);
        }
    }
}
