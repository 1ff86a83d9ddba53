/*
 * Holds the precomputed geometry for one cross-section marker: four arrow endpoints, the section
 * contour as point arrays, and the plane or chain of planes the section is cut on, along with
 * per-segment data for composite sections. The constructor takes everything at once and stores
 * each array by reference, so callers and this object share the same arrays. The only work the
 * constructor does is compute a bounding box over the contour and the arrows. After construction
 * the getters only read stored fields, and LeftPlane and RightPlane choose between the single
 * plane and the composite plane chain.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Collections;
namespace OblaLio.Drawing
{
	public class CrossSectionArrowData
	{
		/// <summary>
		/// Static and writable, so one value is shared by every instance, and a change made
		/// anywhere applies to all of them.
		/// </summary>
		public static double Padding = 0.15;

		private OblaLio.Geometry.Point3D leftArrowStart;

		private OblaLio.Geometry.Point3D leftArrowEnd;

		private OblaLio.Geometry.Point3D rightArrowStart;

		private OblaLio.Geometry.Point3D rightArrowEnd;

		private OblaLio.Geometry.IPlane plane;

		private OblaLio.Geometry.BoxUV planeExtent;

		private OblaLio.Geometry.Box boundingBox;

		private double arrowSize;

		private OblaLio.Geometry.Point3D upperLeftContourEndPoint;

		private OblaLio.Geometry.Point3D upperRightContourEndPoint;

		/// <summary>
		/// For a composite section, an ordered chain of planes, each paired with its UV extent.
		/// LeftPlane reads the first entry and RightPlane reads the last one.
		/// </summary>
		private OblaLio.Collections.Pair<OblaLio.Geometry.IPlane, OblaLio.Geometry.BoxUV>[] planes;

		private OblaLio.Collections.Pair<OblaLio.Geometry.Point3D[], OblaLio.Geometry.ITrimmedCurve>[] topContour;

		private OblaLio.Geometry.Point3D[][] contour;

		private int[] indices;

		private OblaLio.Geometry.ITrimmedCurve[] curves;

		private bool[] assoc;

		private OblaLio.Geometry.Point3D[] principalTopContour;

		private OblaLio.Geometry.Point3D[] principalFullContour;

		private CompositeSegmentType[] types;

		private Nullable<OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D>>[] segmentPoints;

		private Nullable<int>[] perfectPivotsIndices;

		private bool isComposite;

		private OblaLio.Geometry.IPlane profilePlane;

		public OblaLio.Geometry.ITrimmedCurve[] Curves
		{
			get
			{
				return curves;
			}
		}

		public int[] Indices
		{
			get
			{
				return indices;
			}
		}

		public bool[] Assoc
		{
			get
			{
				return assoc;
			}
		}

		public OblaLio.Geometry.Point3D[] PrincipalTopContour
		{
			get
			{
				return principalTopContour;
			}
		}

		public OblaLio.Geometry.Point3D[] PrincipalFullContour
		{
			get
			{
				return principalFullContour;
			}
		}

		public Nullable<OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D>>[] SegmentPoints
		{
			get
			{
				return segmentPoints;
			}
		}

		public Nullable<int>[] PerfectPivotsIndices
		{
			get
			{
				return perfectPivotsIndices;
			}
		}

		public OblaLio.Geometry.IPlane ProfilePlane
		{
			get
			{
				return profilePlane;
			}
		}

		public CrossSectionArrowData(OblaLio.Geometry.Point3D leftArrowStart, OblaLio.Geometry.Point3D leftArrowEnd, OblaLio.Geometry.Point3D rightArrowStart, OblaLio.Geometry.Point3D rightArrowEnd, OblaLio.Geometry.Point3D upperLeftContourEndPoint, OblaLio.Geometry.Point3D upperRightContourEndPoint, OblaLio.Geometry.Point3D[][] contour, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.BoxUV planeExtent, double arrowSize, bool isComposite, Pair<IPlane, BoxUV>[] planes, Pair<Point3D[], ITrimmedCurve>[] topContour, CompositeSegmentType[] types, OblaLio.Geometry.IPlane profilePlane, OblaLio.Geometry.Point3D[] principalTopContour, OblaLio.Geometry.Point3D[] principalFullContour, int[] indices, bool[] assoc, Nullable<OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D>>[] segmentPoints, Nullable<int>[] perfectPivotsIndices, OblaLio.Geometry.ITrimmedCurve[] curves)
		{
			this.isComposite = isComposite;
			this.planes = planes;
			this.leftArrowStart = leftArrowStart;
			this.leftArrowEnd = leftArrowEnd;
			this.rightArrowStart = rightArrowStart;
			this.rightArrowEnd = rightArrowEnd;
			this.upperLeftContourEndPoint = upperLeftContourEndPoint;
			this.upperRightContourEndPoint = upperRightContourEndPoint;
			this.topContour = topContour;
			this.contour = contour;
			this.plane = plane;
			this.planeExtent = planeExtent;
			this.arrowSize = arrowSize;
			// This call must stay after contour and the four arrow points are assigned, because it
			// reads only those fields. The box is cached here, so later edits to the contour
			// arrays' contents do not change BoundingBox.
			this.boundingBox = this.RecalculateBoundingBox();
			this.types = types;
			this.profilePlane = profilePlane;
			this.principalFullContour = principalFullContour;
			this.principalTopContour = principalTopContour;
			this.indices = indices;
			this.assoc = assoc;
			this.segmentPoints = segmentPoints;
			this.perfectPivotsIndices = perfectPivotsIndices;
			this.curves = curves;
		}

		public double ArrowSize
		{
			get
			{
				return arrowSize;
			}
		}

		/// <summary>
		/// Unites a box built from each contour polyline with a box built from the four arrow
		/// endpoints. The upper contour end points are not included. A null contour throws. An
		/// empty contour adds nothing to the starting Box.Empty, so the arrow box alone decides the
		/// result.
		/// </summary>
		private OblaLio.Geometry.Box RecalculateBoundingBox()
		{
			OblaLio.Geometry.Box box = OblaLio.Geometry.Box.Empty;
			Point3D[][] array = contour;
			for (int i = 0; i < array.Length; i++)
			{
				Point3D[] points = array[i];
				box = Box.Unite(box, new OblaLio.Geometry.Box(points));
			}
			OblaLio.Geometry.Box second = new OblaLio.Geometry.Box(new OblaLio.Geometry.Point3D[]
			{
				this.leftArrowStart,
				this.leftArrowEnd,
				this.rightArrowStart,
				this.rightArrowEnd
			});
			return OblaLio.Geometry.Box.Unite(box, second);
		}

		public OblaLio.Geometry.Box BoundingBox
		{
			get
			{
				return this.boundingBox;
			}
		}

		public OblaLio.Geometry.Point3D UpperLeftContourEndPoint
		{
			get
			{
				return this.upperLeftContourEndPoint;
			}
		}

		public OblaLio.Geometry.Point3D UpperRightContourEndPoint
		{
			get
			{
				return this.upperRightContourEndPoint;
			}
		}

		public OblaLio.Geometry.Point3D LeftArrowStart
		{
			get
			{
				return this.leftArrowStart;
			}
		}

		public OblaLio.Geometry.Point3D LeftArrowEnd
		{
			get
			{
				return this.leftArrowEnd;
			}
		}

		public OblaLio.Geometry.Point3D RightArrowStart
		{
			get
			{
				return this.rightArrowStart;
			}
		}

		public OblaLio.Geometry.Point3D RightArrowEnd
		{
			get
			{
				return this.rightArrowEnd;
			}
		}

		public OblaLio.Geometry.Point3D[][] Contour
		{
			get
			{
				return this.contour;
			}
		}

		public Pair<Point3D[], ITrimmedCurve>[] TopContour
		{
			get
			{
				return this.topContour;
			}
		}

		/// <summary>
		/// For a composite section this is the first plane in the chain. Otherwise it is the single
		/// section plane. planes must then be non-null and non-empty, or indexing throws.
		/// </summary>
		public OblaLio.Geometry.IPlane LeftPlane
		{
			get
			{
				if (this.isComposite)
				{
					return this.planes[0].First;
				}
				return this.plane;
			}
		}

		/// <summary>
		/// Mirrors LeftPlane using the last chain entry. With three entries, LeftPlane returns
		/// planes[0] and this returns planes[2]. With one entry, both return the same plane.
		/// </summary>
		public OblaLio.Geometry.IPlane RightPlane
		{
			get
			{
				if (this.isComposite)
				{
					return this.planes[this.planes.Length - 1].First;
				}
				return this.plane;
			}
		}

		/// <summary>
		/// Returns the single plane even when the section is composite, unlike LeftPlane and
		/// RightPlane.
		/// </summary>
		public OblaLio.Geometry.IPlane SectionPlane
		{
			get
			{
				return this.plane;
			}
		}

		public OblaLio.Geometry.BoxUV PlaneExtent
		{
			get
			{
				return this.planeExtent;
			}
		}

		public bool IsComposite
		{
			get
			{
				return this.isComposite;
			}
		}

		public Pair<IPlane, BoxUV>[] Planes
		{
			get
			{
				return this.planes;
			}
		}

		public CompositeSegmentType[] Types
		{
			get
			{
				return types;
			}
		}
	}
}
