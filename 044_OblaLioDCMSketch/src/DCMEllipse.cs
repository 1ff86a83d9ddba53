/*
 * Exposes an ellipse sketch curve to the constraint solver as 2D data. Position and direction come
 * from the owning curve proxy's Origin and Direction with Z dropped, and the radii are read from
 * the proxy when it is an ISketchEllipseProxy. The radius setters don't write to the curve
 * directly: they build a DCMChangeRecord and hand it to the owner's AddChangeRecord, so radius
 * edits take the same change path as other geometry.
 */
using System.Runtime.CompilerServices;

namespace OblaLio.DCMSketch
{
    public class DCMEllipse : DCMGeometry, IDCMEllipse, IDCMGeometry, IHasGenericDCMProxy
    {
        public DCMEllipse(IDCMSketchCurveProxy dcmColl) : base(dcmColl)
        {
        }

        /// <summary>
        /// Returns the full 3D origin, unlike Position, which keeps only X and Y.
        /// </summary>
        public Geometry.Point3D EllipseOrigin()
        {
            return ownerCollection.GetISketchCurve.Origin;
        }

        public override DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomEllipse;
        }

        public void Position(out double[] pos)
        {
            var dcmPoint = ownerCollection.GetISketchCurve.Origin;
            var vec = new vec_2d(dcmPoint.X, dcmPoint.Y);
            pos = (double[])vec;
        }

        public void Direction(out double[] dir)
        {
            var dcmNorm = ownerCollection.GetISketchCurve.Direction;
            var vec = new vec_2d(dcmNorm.X, dcmNorm.Y);
            dir = (double[])vec;
        }

        public double MajorRadius
        {
            get
            {
                var ellipse = ownerCollection.GetISketchCurve as ISketchEllipseProxy;
                // Falls back to 0 when the owner's curve is not an ellipse proxy, so a 0 can mean
                // either case.
                return ellipse?.MajorRadius ?? 0;
            }
            set
            {
                // The one-element Transform array carries the new radius; for example, setting 2.5
                // queues a record whose Transform is [2.5].
                var dcmChange = new DCMChangeRecord
                {
                    Geometry = this,
                    ChangeType = DCMChangeType.dcmChangeTypeMajorRadius,
                    Transform = new double[1]
                };
                dcmChange.Transform[0] = value;
                ownerCollection.AddChangeRecord(dcmChange, false);
            }
        }

        public double MinorRadius
        {
            get
            {
                var ellipse = ownerCollection.GetISketchCurve as ISketchEllipseProxy;
                return ellipse?.MinorRadius ?? 0;
            }
            set
            {
                var dcmChange = new DCMChangeRecord
                {
                    Geometry = this,
                    ChangeType = DCMChangeType.dcmChangeTypeMinorRadius,
                    Transform = new double[1]
                };
                dcmChange.Transform[0] = value;
                ownerCollection.AddChangeRecord(dcmChange, false);
            }
        }
    }
}
