using System;
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace SyreNor
{
    /// <summary>
    /// Identifies a weld location by its face and its position. Equals is implemented but
    /// GetHashCode is not overridden, so hashed collections fall back to reference identity.
    /// </summary>
    internal class WeldPoint : IEquatable<WeldPoint>
    {
        private readonly Point point;
        private readonly IDesignCurve sourcePoint;
        private readonly List<uint> ids = new List<uint>();

        public WeldPoint(IDesignFace desFace, IDesignCurve sourcePoint)
        {
            Face = desFace;
            this.sourcePoint = sourcePoint;
            // The source curve must be a point curve; its position becomes the weld location.
            var pt = sourcePoint.Shape.GetGeometry<PointCurve>();
            point = pt.Position;
        }

        public WeldPoint(IDesignFace desFace, Point point)
        {
            Face = desFace;
            this.point = point;
        }

        public WeldPoint(IDesignFace desFace, Point point, IDictionary<IDesignFace, SurfaceEvaluation> weldPoints)
        {
            Face = desFace;
            this.point = point;
            MasterSpotWeld = weldPoints;
        }

        /// <summary>
        /// Gets the source point curve for this point.
        /// </summary>
        public IDesignCurve SourcePoint
        {
            get { return sourcePoint; }
        }

        /// <summary>
        /// Get the Face for this point
        /// </summary>
        public IDesignFace Face { get; set; }

        /// <summary>
        /// Gets the corresponding point location
        /// </summary>
        public Point Point
        {
            get { return point; }
        }

        /// <summary>
        /// Gets the transformed point within the master
        /// </summary>
        public WeldPoint Master
        {
            get
            {
                var masterFace = Face.Master;
                if (masterFace != Face)
                {
                    // An instance face maps its point into master space, so welds on different
                    // occurrences can be compared in one frame.
                    return new WeldPoint(masterFace, Face.TransformToMaster * point);
                }

                return this;
            }
        }

        /// <summary>
        /// Mapping of face to weld point for spot weld joints
        /// </summary>
        public IDictionary<IDesignFace, SurfaceEvaluation> MasterSpotWeld { get; set; }

        /// <summary>
        /// Adds an ID to the point
        /// </summary>
        public void AddId(uint id)
        {
            // Each ID should appear only once per point.
            CollectionHelper.AddAssertUnique(ids, id);
        }

        /// <summary>
        /// Returns the available list of IDs
        /// </summary>
        public ICollection<uint> Ids
        {
            get { return ids; }
        }

        /// <summary>
        /// Determines equality for the given weld point
        /// </summary>
        public bool Equals(WeldPoint other)
        {
            if (other == null)
                return false;

            // Here == on WeldPoint compares references, since no operator overload is defined.
            if (other == this)
                return true;
            return other.point == point && Face == other.Face;
        }
    }
}
