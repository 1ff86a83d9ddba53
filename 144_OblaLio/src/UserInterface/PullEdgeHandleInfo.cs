/*
 * Value type describing one pull edge handle: its location, direction and type, plus an optional
 * section curve and tangent face. It derives the opposite end of a straight section curve and
 * picks the plane used for snapping when the handle's edge is dragged.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal struct PullEdgeHandleInfo
	{
		public Point3D Location;
		public Direction Direction;
		public PullEdgeHandleType Type;
		public ITrimmedCurve SectionCurve; //can be null
		public INominalFace TangentFace; //can be null
		/// <summary>
		/// Only the private constructor can set this; both public constructors leave it false.
		/// </summary>
		public bool IsSheetMetal;

		public PullEdgeHandleInfo(Point3D location, Direction direction, PullEdgeHandleType type)
			: this(location, direction, type, null, null)
		{
		}

		public PullEdgeHandleInfo(Point3D location, Direction direction, PullEdgeHandleType type, ITrimmedCurve sectionCurve, INominalFace tangentFace)
            : this(location, direction, type, sectionCurve, tangentFace, false)
        {
        }

        private PullEdgeHandleInfo(Point3D location, Direction direction, PullEdgeHandleType type, ITrimmedCurve sectionCurve, INominalFace tangentFace, bool isSheetMetal)
            : this()
        {
            this.Location = location;
            this.Direction = direction;
            this.Type = type;
            this.SectionCurve = sectionCurve;
            this.TangentFace = tangentFace;
            this.IsSheetMetal = isSheetMetal;
        }

        /// <summary>
        /// Only a straight section curve has an other end. The endpoint away from Location is
        /// returned, and a tie within DoubleAccuracy yields EndPoint. For example, with the start
        /// at 0, the end at 10 and the location at 0, 0 &lt; 10 + tolerance, so EndPoint is
        /// returned. Any other case gives null.
        /// </summary>
        public Point3D? OtherEnd
        {
            get
            {
                if (SectionCurve != null && SectionCurve.GetCurve<ILine>() != null)
                    return (SectionCurve.StartPoint - Location).Magnitude < (SectionCurve.EndPoint - Location).Magnitude + Accuracy.DoubleAccuracy ? new Point3D?(SectionCurve.EndPoint) : new Point3D?(SectionCurve.StartPoint);
                return new Point3D?();
            }
        }

        /// <summary>
        /// Tries the sources in order: the plane selected in the window, then the plane of the edge
        /// itself when the edge is planar, then a plane built from the tangent face.
        /// </summary>
        public IPlane GetSnapPlane(IInteractionWindow window, IInteractionContext context, INominalEdge edge)
        {
            IPlane plane = ToolHelper.GetSelectedPlane(window, context);
            if (plane != null)
                return plane;
            if (TrimmedCurve.IsPlanarTrimmedCurve(edge.ModelerEdge, out plane))
                return plane;
            if (TangentFace == null)
                return null;
            // A planar tangent face gives a unit segment from the edge midpoint along the face
            // normal. The plane is the one that holds both the edge and that segment, when such a
            // plane exists.
            IPlane geometry = TangentFace.GetGeometry<IPlane>();
            if (geometry != null)
            {
                Point3D midPoint = edge.ModelerEdge.MidPoint;
                ITrimmedCurve curve = LineSegment.Create(midPoint, midPoint + 1.0 * geometry.DirZ);
                TrimmedCurve.IsPlanarSet(Walk.Over<ITrimmedCurve>(edge.ModelerEdge, curve), out plane);
            }
            return plane;
        }
    }
}
