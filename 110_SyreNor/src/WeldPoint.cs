/*
 * Models a spot-weld location as a point on a design face. The point comes either from a point
 * curve or from a given point, and the weld can also carry a face-to-surface-evaluation map and a
 * list of IDs. Master re-expresses the point on the face's master face, and equality compares
 * point and face.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Collections;

namespace SyreNor
{
    internal class WeldPoint : IEquatable<WeldPoint>
    {
        private readonly Point point;
        private readonly IDesignCurve sourcePoint;
        private readonly List<uint> ids = new List<uint>();

        public WeldPoint(IDesignFace desFace, IDesignCurve sourcePoint)
        {
            this.Face = desFace;
            this.sourcePoint = sourcePoint;
            // The curve's shape must hold PointCurve geometry; only its position is kept,
            // alongside the curve itself.
            var pointCurve = sourcePoint.Shape.GetGeometry<PointCurve>();
            this.point = pointCurve.Position;
        }

        public WeldPoint(IDesignFace desFace, Point point)
        {
            this.Face = desFace;
            this.point = point;
        }

        public WeldPoint(IDesignFace desFace, Point point, IDictionary<IDesignFace, SurfaceEvaluation> weldPoints)
        {
            this.Face = desFace;
            this.point = point;
            this.MasterSpotWeld = weldPoints;
        }

        public IDesignCurve SourcePoint
        {
            get { return this.sourcePoint; }
        }

        public IDesignFace Face { get; set; }

        public Point Point
        {
            get { return this.point; }
        }

        public WeldPoint Master
        {
            get
            {
                // For an occurrence face, the point is mapped into the master's space with
                // TransformToMaster, and the new WeldPoint carries no source curve, IDs or
                // MasterSpotWeld. A face that is its own master returns this instance.
                DesignFace master = this.Face.Master;
                if (master != this.Face)
                    return new WeldPoint(master, this.Face.TransformToMaster * this.point);
                return this;
            }
        }

        public IDictionary<IDesignFace, SurfaceEvaluation> MasterSpotWeld { get; set; }

        public void AddId(uint id)
        {
            CollectionHelper.AddAssertUnique(this.ids, id);
        }

        public ICollection<uint> Ids
        {
            get { return this.ids; }
        }

        /// <summary>
        /// other == this is a reference check, since no == operator is defined here; otherwise
        /// point and face must both compare equal.
        /// </summary>
        public bool Equals(WeldPoint other)
        {
            if (other == null) return false;
            if (other == this) return true;
            return other.point == this.point && this.Face == other.Face;
        }
    }
}
