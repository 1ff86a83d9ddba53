using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A frame whose Z axis is Y × X, as a mirroring transform leaves a right-handed frame.
    /// </summary>
    [Serializable]
    public sealed class LeftHandedFrame : FrameBase, IFrame, IHasFrame, IHasOrigin, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasFrameGeometry, IHasOriginGeometry
    {
        public LeftHandedFrame(Point3D origin, Direction dirX, Direction dirY)
            : base(origin, dirX, dirY)
        {
        }

        /// <summary>
        /// A LeftHandedFrame is returned as the same instance; other frames keep origin, X and Y.
        /// </summary>
        public static LeftHandedFrame Create(IFrame other)
        {
            return other as LeftHandedFrame ?? new LeftHandedFrame(other.Origin, other.DirX, other.DirY);
        }

        /// <summary>
        /// Gets the z axis direction of the frame, Y × X.
        /// </summary>
        public new Direction DirZ => Direction.Cross(DirY, DirX);

        /// <summary>
        /// Gets this frame; the base would give a right-handed one.
        /// </summary>
        public new IFrame Frame => this;

        /// <summary>
        /// A mirroring transform turns the frame right-handed.
        /// </summary>
        public IFrame CreateTransformedCopy(Matrix trans)
        {
            if (trans.IsMirror)
                return new Frame(trans * Origin, trans * DirX, trans * DirY);
            return new LeftHandedFrame(trans * Origin, trans * DirX, trans * DirY);
        }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
            return CreateTransformedCopy(trans);
        }

        public IGeometry Clone()
        {
            return this;
        }

        object ICloneable.Clone()
        {
            return this;
        }

        /// <summary>
        /// The mirror image of a left-handed frame is right-handed.
        /// </summary>
        public IGeometry Mirror(IPlane plane)
        {
            return new Frame(Origin.Mirror(plane), DirX.Mirror(plane), DirY.Mirror(plane));
        }

        public GeometryComparison CompareTo(IFrame other)
        {
            return FrameBase.CompareFrames(this, other);
        }

        public sealed override GeometryComparison CompareTo(IGeometry other)
        {
            return CompareTo(other as IFrame);
        }

        public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            if (otherGeom == null)
                return GeometryComparison.DifferentType;
            return FrameBase.CompareFrames(this, otherGeom.GetGeometry<IFrame>());
        }

        /// <summary>
        /// As for <see cref="Geometry.Frame"/>: every point is contained and projects on the origin.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return Origin;
        }

        public bool ContainsPoint(Point3D point)
        {
            return true;
        }

        IGeometry IHasGeometry.Geometry
        {
            get { return this; }
        }

        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return this as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this is TGeometry;
        }
    }
}
