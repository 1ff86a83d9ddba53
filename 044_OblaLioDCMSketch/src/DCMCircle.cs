using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.DCMSketch
{
	// Summary:
	//     A DCMCircle object wraps circle geometry for the DCM solver.
	//     It is a lightweight wrapper that is solely meant for the transmission
	//     of data; its data is accessed through the geometry collection proxy
	//     that created it.
	public class DCMCircle : DCMGeometry, IDCMCircle, IDCMGeometry, IHasGenericDCMProxy
	{
		// Summary:
		//     Creates an instance of a DCMCircle object.
		//
		// Parameters:
		//   dcmColl:
		//     The curve proxy that is used to create the DCMCircle object.
		public DCMCircle(IDCMSketchCurveProxy dcmColl) : base(dcmColl)
		{
		}

		// Summary:
		//     Returns the circle center.
		//
		// Returns:
		//     The circle center. This is represented a point in 3D space.
		//
		// Remarks:
		//     The circle's data is not maintained in the DCMCircle object. Accessing the
		//     circle in data results in accessing the geometry collection proxy that created
		//     the DCMCircle object.
		public Point3D CircleOrigin()
		{
			// The circle centre is read from the sketch curve of the owning proxy on each call,
			// never from a copy.
			return this.ownerCollection.GetISketchCurve.Origin;
		}

		
		public override DCMGeometryType Identify()
		{
			return DCMGeometryType.dcmGeomCircle;
		}

		// Summary:
		//     Returns the circle position.
		//
		// Parameters:
		//   pos:
		//     The circle position, given by the X and Y coordinates of the circle center.
		//
		// Remarks:
		//     The circle's data is not maintained in the DCMCircle object. Accessing the
		//     circle in data results in accessing the geometry collection proxy that created
		//     the DCMCircle object.
		public void Position(out double[] pos)
		{
			Point3D d = this.ownerCollection.GetISketchCurve.Origin;
			vec_2d v = new vec_2d(d.X, d.Y);
			// This relies on an implicit conversion from vec_2d to double[]. Z is dropped, so the
			// origin must already lie in the sketch plane.
			pos = v; // implicit conversion
		}

		//
		// Summary:
		//     The circle radius.
		public double Radius
		{
			get
			{
				// A curve that is not a circle proxy reports a radius of 0.
				ISketchCircleProxy circleProxy = this.ownerCollection.GetISketchCurve as ISketchCircleProxy;

				if(circleProxy != null)
				{
					return circleProxy.Radius;
				}

				return 0.0;
			}
			// Setting the radius does not change the geometry immediately. It queues a change
			// record with a single value, the new radius, on the owning proxy. The record uses the
			// major radius change type.
			set
			{
				DCMChangeRecord record;
				record.Geometry = this;
				record.ChangeType = DCMChangeType.dcmChangeTypeMajorRadius;
				record.Transform = new double[1];
				record.Transform[0] = value;

				this.ownerCollection.AddChangeRecord(record, false);
			}
		}
	}
}
