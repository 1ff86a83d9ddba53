/*
 * Builds and handles coordinate frames, each an origin plus axis directions, with the shared
 * storage and comparison logic in FrameBase. A frame can come from explicit axes, from another
 * IFrame (optionally transformed by a Matrix), from the average of two frames, or from a curve
 * point using its tangent and second derivative. Transforming and mirroring return new Frame
 * objects, and comparisons go through FrameBase.CompareFrames.
 */
using System;

namespace OblaLio.Geometry
{
	[Serializable]
    public sealed class Frame : FrameBase, IFrame, IHasFrame, IHasOrigin, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasFrameGeometry, IHasOriginGeometry
    {
        /// <summary>
        /// The origin is the midpoint of the two origins. If one frame's transform is an axial
        /// permutation of the other's, frame1's axes are kept unchanged. Otherwise the X and Y axes
        /// are averaged and Y is made perpendicular to X. Example of the fallback: with dirX (1, 0,
        /// 0), ArbitraryPerpendicular takes the |z| &lt; 0.6 branch and gives (0, 1, 0).
        /// </summary>
        public static IFrame AverageFrame( IFrame frame1, IFrame frame2 )
        {
            Point3D origin = Point3D.GetMidPoint( frame1.Origin, frame2.Origin );
            if ( Matrix.CreateTransformToFrame( frame1 ).IsAxialPermutationOf( Matrix.CreateTransformToFrame( frame2 ) ) )
                return new Frame( origin, frame1.DirX, frame1.DirY );

            // Opposite X axes average to zero, and any later ArbitraryPerpendicular call on that
            // zero dirX throws InvalidOperationException.
            Direction dirX = Direction.Average( frame1.DirX, frame2.DirX );

            Direction dirY = Direction.Average( frame1.DirY, frame2.DirY );
            if ( dirY.IsZero )
                dirY = dirX.ArbitraryPerpendicular;

            // Removing the X component keeps Y orthogonal to X. The check below covers an averaged
            // Y that leaves nothing once that component is gone.
            dirY = dirY.RemoveComponent( dirX );
            if ( dirY.IsZero )
                dirY = dirX.ArbitraryPerpendicular;

            return new Frame( origin, dirX, dirY );
        }
        public Frame( Point3D origin, Direction dirZ )
            : base( origin, dirZ )
        {
        }
        public Frame( Point3D origin, Direction dirX, Direction dirY )
            : base( origin, dirX, dirY )
        {
        }

        /// <summary>
        /// Returns the same instance, not a copy, when other is a Frame. Any other IFrame
        /// implementation is copied into a new Frame.
        /// </summary>
        public static Frame Create( IFrame other )
        {
            if ( other.GetType() == typeof( Frame ) )
                return (Frame)other;
            return new Frame( other );
        }

        /// <summary>
        /// Builds a frame at the curve point for param, with X along the tangent, reversed when
        /// sense is false. Returns null with zAxisUsed false when curve or its evaluation is null.
        /// </summary>
        public static Frame Create( ICurve curve, double param, bool sense, Direction? refzAxis, out bool zAxisUsed )
        {
            zAxisUsed = false;
            if ( curve == null )
                return null;

            ICurveEvaluation curveEvalFrame = curve.Evaluate( param );

            if ( curveEvalFrame == null )
                return null;

            Point3D origin = curveEvalFrame.Point;
            Direction dirX = sense ? curveEvalFrame.Tangent : -curveEvalFrame.Tangent;
            // For a unit tangent, (X × D2) × X is the part of the second derivative perpendicular
            // to the tangent, normalized. It is zero where the second derivative vanishes or lies
            // along the tangent. IsParallelTo returns false for a zero direction, so the check
            // below needs its separate IsZero test.
            Direction dirZ = Direction.Cross( Direction.Cross( dirX, curveEvalFrame.Derivative2.Direction ), dirX );
            
            // Check validity of the normal vector to set zAxis with ref axis if any
	        if (dirZ.IsZero || dirZ.IsParallelTo(dirX))
	        {
                if ( refzAxis.HasValue )
                { // Found the ref axis, so we set the zAxis now and return a valid frame
                    // refzAxis × dirX replaces the curve's own normal, and zAxisUsed reports that
                    // to the caller.
                    dirZ = Direction.Cross( refzAxis.Value, dirX );
                    zAxisUsed = true;
                }
                else // No ref axis was found so the frame is not defined
			        return null;
	        }

            // dirZ is passed as the second axis argument of the origin, dirX, dirY constructor.
            return new Frame( origin, dirX, dirZ );
        }

        public Frame( IFrame other )
            : base( other.Origin, other.DirX, other.DirY )
        {
        }
        /// <summary>
        /// Maps the origin and both axes of other through trans.
        /// </summary>
        public Frame( IFrame other, Matrix trans )
            : base( trans * other.Origin, trans * other.DirX, trans * other.DirY )
        {
        }
        private Frame()
        {
        }

        public IFrame CreateTransformedCopy( Matrix trans )
        {
            return new Frame( trans * Origin, trans * DirX, trans * DirY );
        }

        public new IGeometry Clone()
        {
            return this.Frame;
        }

        IGeometry IGeometry.CreateTransformedCopy( Matrix trans )
        {
            return new Frame( trans * Origin, trans * DirX, trans * DirY );
        }
        public IGeometry Mirror( IPlane plane )
        {
            return new Frame( Origin.Mirror( plane ), DirX.Mirror( plane ), DirY.Mirror( plane ) );
        }
        public GeometryComparison CompareTo( IFrame other )
        {
            return FrameBase.CompareFrames( this, other );
        }

        /// <summary>
        /// A non-frame argument becomes null through the as cast before it reaches CompareFrames.
        /// </summary>
        public sealed override GeometryComparison CompareTo( IGeometry other )
        {
            return CompareTo( (IFrame)( other as IFrame ) );
        }

        /// <summary>
        /// Returns the origin for every point, and ContainsPoint below accepts any point.
        /// </summary>
        public Point3D ProjectPoint( Point3D point )
        {
            return Origin;
        }
        public bool ContainsPoint( Point3D point )
        {
            return true;
        }

        object ICloneable.Clone()
        {
            return this.Frame;
        }

        IGeometry IHasGeometry.Geometry
        {
            get { return this; }
        }

        /// <summary>
        /// Null when this frame is not a TGeometry.
        /// </summary>
        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return this as TGeometry;
        }

	    /// <summary>
        /// Returns true if this object is of type TGeometry
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this is TGeometry;
        }

        /// <summary>
        /// A null argument reports DifferentType. Otherwise the argument's IFrame view, which may
        /// be null, goes to CompareFrames.
        /// </summary>
        public sealed override GeometryComparison CompareGeometry( IHasGeometry otherGeom )
        {
            if ( otherGeom == null )
                return GeometryComparison.DifferentType;
            return FrameBase.CompareFrames( this, otherGeom.GetGeometry<IFrame>() );
        }

        public PIFrame ToTransferObject()
        {
	        return new PIFrame( this );
        }
        
        /// <summary>
        /// Frame at Point3D.Origin with axes DirX and DirY.
        /// </summary>
        public static Frame World = new Frame( Point3D.Origin, Direction.DirX, Direction.DirY );
    }
}
