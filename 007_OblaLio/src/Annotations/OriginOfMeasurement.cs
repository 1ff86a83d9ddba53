/*
 * Stores the reference that hole positions are measured from: a Z face, the origin point, and one
 * of three variants, namely X and Y faces, a circular pattern, or two datum features. Each
 * constructor fills one variant and sets the fields of the others to null, so callers can tell the
 * variant by which members are non-null. All fields are readonly, so a value never changes after
 * construction. A default instance has every reference null.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	public struct OriginOfMeasurement
	{
		public OriginOfMeasurement(INominalFace faceX, INominalFace faceY, INominalFace faceZ, Point3D origin)
		{
			this.faceX = faceX;
			this.faceY = faceY;
			this.faceZ = faceZ;
			circularPattern = null;
			datumFeatures = null;
			this.origin = origin;
		}

		public OriginOfMeasurement(INominalFace faceZ, IPattern circularPattern, Point3D origin)
		{
			faceX = null;
			faceY = null;
			this.faceZ = faceZ;
			this.circularPattern = circularPattern;
			datumFeatures = null;
			this.origin = origin;
		}

		public OriginOfMeasurement(INominalFace faceZ, IDatumFeature datumFeature1, IDatumFeature datumFeature2, Point3D origin)
		{
			faceX = null;
			faceY = null;
			this.faceZ = faceZ;
			circularPattern = null;
			// The list keeps the order datumFeature1 then datumFeature2 and holds nulls if they
			// are passed.
			datumFeatures = new List<IDatumFeature>(new[] { datumFeature1, datumFeature2 });
			this.origin = origin;
		}

		public INominalFace FaceX
		{
			get { return faceX; }
		}

		public INominalFace FaceY
		{
			get { return faceY; }
		}

		public INominalFace FaceZ
		{
			get { return faceZ; }
		}

		public IPattern CircularPattern
		{
			get { return circularPattern; }
		}

		/// <summary>
		/// Returns a new copy each call, so callers cannot change the stored list; it is null for
		/// the face and pattern variants.
		/// </summary>
		public List<IDatumFeature> DatumFeatures
		{
			get
			{
				if (datumFeatures != null)
				{
					return new List<IDatumFeature>(datumFeatures);
				}
				return null;
			}
		}

		public Point3D Origin
		{
			get { return origin; }
		}

		private readonly INominalFace faceX;
		private readonly INominalFace faceY;
		private readonly INominalFace faceZ;
		private readonly IPattern circularPattern;
		private readonly List<IDatumFeature> datumFeatures;
		private readonly Point3D origin;
	}
}
