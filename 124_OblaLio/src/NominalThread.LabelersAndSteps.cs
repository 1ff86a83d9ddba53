/*
 * Helpers for labeling the faces of a thread body and for ordering bounded spatial objects by
 * their extreme extent along a direction. FaceLabeler.DoLabel fits LabelMethod,
 * DistanceAlongDirection.GetDistance fits GetDistanceMethod, and BoundedSpatialAndExtremeDist
 * pairs an object with its distance so that sorting orders objects by that distance.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio {
public partial class NominalThread : NominalBody, INominalThread, INominalThreadMaster, INominalBodyMaster {
    public delegate double GetDistanceMethod<TBoundedSpatial>(TBoundedSpatial geometric) where TBoundedSpatial : class, IBoundedSpatial;
    /// <summary>
    /// The fragment index is passed by ref so that successive calls can share one caller-held
    /// counter.
    /// </summary>
    public delegate void LabelMethod<TBoundedSpatial>(TBoundedSpatial geometric, ref Int32 fragmentIndex) where TBoundedSpatial : class, IBoundedSpatial;
    private class FaceLabeler {
        private readonly INominalThread nomThread;
        private readonly IList<INominalFace> oldNomFaces;
        private NominalThreadFaceType type;
        public FaceLabeler(INominalThread nomThread, IList<INominalFace> oldNomFaces, NominalThreadFaceType type) {
            this.nomThread = nomThread;
            this.oldNomFaces = oldNomFaces;
            this.type = type;
        }

        /// <summary>
        /// Settable, so one labeler can label faces of several types while the caller keeps one
        /// running fragment counter.
        /// </summary>
        public NominalThreadFaceType Type {
            get { return this.type; }
            set { this.type = value; }
        }

        public void DoLabel(IFace face, ref Int32 fragmentIndex) {
            // Post-increment: with fragmentIndex 3, the face is labeled (type, 3) and the caller
            // then sees 4.
            NominalThread.DoLabelFace(this.nomThread, face, new NominalThreadFaceIndex(this.type, fragmentIndex++), this.oldNomFaces);
        }
    }

    private class DistanceAlongDirection<TBoundedSpatial> where TBoundedSpatial : class, IBoundedSpatial {
        private Direction dir;
        public DistanceAlongDirection(Direction dir) { this.dir = dir; }
        /// <summary>
        /// Returns the dot product of the extreme point with dir; for dir (0,0,1) and extreme point
        /// (2,5,7) that gives 7.
        /// </summary>
        public Double GetDistance(TBoundedSpatial boundedSpatial) {
            Point3D pt;
            // With no extreme point, MaxDouble is returned, so the object sorts after all others
            // in ascending order.
            if (!BoundedSpatialHelper.TryGetExtremePoint(boundedSpatial, this.dir, out pt)) return Accuracy.MaxDouble;
            return Vector.Dot(pt - Point3D.Origin, this.dir);
        }
    }

    private struct BoundedSpatialAndExtremeDist<TBoundedSpatial> : IComparable<BoundedSpatialAndExtremeDist<TBoundedSpatial>> where TBoundedSpatial : class, IBoundedSpatial {
        private readonly TBoundedSpatial boundedSpatial;
        private readonly Double distanceAlong;
        public BoundedSpatialAndExtremeDist(TBoundedSpatial boundedGeometric, Double distanceAlong) {
            this.boundedSpatial = boundedGeometric;
            this.distanceAlong = distanceAlong;
        }

        public TBoundedSpatial BoundedGeometric {
            get { return this.boundedSpatial; }
        }
        public Double DistanceAlong {
            get { return this.distanceAlong; }
        }

        /// <summary>
        /// Orders by distance only, so equal distances compare as equal whatever the objects are.
        /// </summary>
        public Int32 CompareTo(BoundedSpatialAndExtremeDist<TBoundedSpatial> other) {
            return this.distanceAlong.CompareTo(other.distanceAlong);
        }
        public static TBoundedSpatial GetBoundedGeometric(BoundedSpatialAndExtremeDist<TBoundedSpatial> item) {
            return item.BoundedGeometric;
        }
        public static BoundedSpatialAndExtremeDist<TBoundedSpatial> GetBoundedGeometricAndExtreneDist(TBoundedSpatial item) {
            // Distance MaxDouble makes the item compare after any item with a smaller distance.
            return new BoundedSpatialAndExtremeDist<TBoundedSpatial>(item, Accuracy.MaxDouble);
        }
    }

    enum NominalThreadUpdateStep {
        InitialUpdate,
        BlindThreadUpdateWithAdjustedStartPosition,
        BlindThreadUpdateAsFullToComputeStartPosition,
        Done
    }
    enum ThreadBodyImprintState {
        NotImprinted,
        Imprinted,
        Cutout
    }
}
}
#pragma warning restore 1591
