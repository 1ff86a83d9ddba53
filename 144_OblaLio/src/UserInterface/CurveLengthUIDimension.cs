/*
 * A dimension whose value is a length along a trimmed curve between a base point and a target
 * point, recomputed whenever the target moves. When it is built from a plain number, it keeps that
 * length until Length is set.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	internal class CurveLengthUIDimension : TrimmedCurveDimension
	{
		public static CurveLengthUIDimension Create(RootUIObject rootObject, ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, int offset)
		{
			return new CurveLengthUIDimension(rootObject, curve, offset, basePoint, targetPoint, false);
		}

		public static CurveLengthUIDimension Create(RootUIObject rootObject, ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, int offset, bool geodesic)
		{
			return new CurveLengthUIDimension(rootObject, curve, offset, basePoint, targetPoint, geodesic);
		}

		/// <summary>
		/// Scales the whole curve length by the factor GetPercent returns for the two points.
		/// Example: a curve of length 20 with a factor of 0.25 gives 5.
		/// </summary>
		public static double GetLength(ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, bool geodesic)
		{
			return curve.Length * PercentUIDimension.GetPercent(curve, basePoint, targetPoint, geodesic);
		}

		private double length;
		private ITrimmedCurve curve;
		private bool geodesic;

		public CurveLengthUIDimension(UIObject parent, ITrimmedCurve curve, int offset, Point3D basePoint, Point3D targetPoint, bool geodesic)
			: base(parent, offset, basePoint, targetPoint)
		{
			// The length is computed before the curve is stored, and it comes from the constructor
			// arguments.
			this.length = GetLength(curve, basePoint, targetPoint, geodesic);
			this.curve = curve;
			this.geodesic = geodesic;
		}

		public CurveLengthUIDimension(UIObject parent, double length, int offset, Point3D basePoint, Point3D targetPoint)
			: base(parent, offset, basePoint, targetPoint)
		{
			this.length = length;
			this.curve = null;
			this.geodesic = false;
		}

		/// <summary>
		/// Without a curve the stored length is left unchanged, so fixed-length dimensions must be
		/// changed through Length.
		/// </summary>
		public void Update(Point3D targetPoint)
		{
			TargetPoint = targetPoint;
			if (curve != null)
			{
				length = GetLength(curve, base.BasePoint, TargetPoint, geodesic);
			}
		}

		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}
		public override double Value
		{
			get { return length; }
		}

		/// <summary>
		/// Reanchoring is always refused.
		/// </summary>
		public override bool AllowReanchoring
		{
			get
			{
				return false;
			}
		}
	}
}
