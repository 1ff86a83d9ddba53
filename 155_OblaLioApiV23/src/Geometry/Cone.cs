using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents a circular cone.
    /// </summary>
    /// <remarks>
    /// The parameterization of the surface is u = angle around the cone axis, and 
    /// v = distance along the cone axis.
    /// </remarks>
    [ScriptIntellisenseUsage(UsageFilter.Intellisense)]
    public class Cone : Surface, IHasFrame, IHasAxis
    {
        /// <summary>
        /// Internal constructor.
        /// </summary>
		internal Cone(OblaLio.Geometry.ICone subject) : base(subject) {}
        /// <summary>
        /// Resolved on every access through Unwrap, so each use goes through the same argument
        /// check and cast as external callers.
        /// </summary>
        private OblaLio.Geometry.ICone Subject
        {
            get { return Unwrap("this", this); }
        }

        #region Internal
        /// <summary>
        /// The cast is valid only when the base wrapper lookup produced a Cone, which the Creator
        /// below does for ICone subjects.
        /// </summary>
        internal new static Cone Wrap(OblaLio.Geometry.ICone subject)
        {
            return (Cone)Surface.Wrap(subject);
        }
        internal static System.Collections.Generic.ICollection<Cone> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.ICone> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.ICone, Cone>(subjects, Wrap);
        }
        internal static System.Collections.Generic.IList<Cone> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.ICone> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.ICone, Cone>(subjects, Wrap);
        }

        internal new static OblaLio.Geometry.ICone Unwrap(string argName, Cone wrapper)
        {
            return (OblaLio.Geometry.ICone)Surface.Unwrap(argName, wrapper);
        }
        internal static System.Collections.Generic.ICollection<OblaLio.Geometry.ICone> Unwrap(string argName, System.Collections.Generic.ICollection<Cone> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Cone, OblaLio.Geometry.ICone>(wrappers, delegate(Cone wrapper) { return Unwrap(argName, wrapper); });
        }
        internal static System.Collections.Generic.IList<OblaLio.Geometry.ICone> Unwrap(string argName, System.Collections.Generic.IList<Cone> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Cone, OblaLio.Geometry.ICone>(wrappers, delegate(Cone wrapper) { return Unwrap(argName, wrapper); });
        }

        #region Factory methods
        /// <summary>
        /// Created on first use of Static and then reused for every later Create call.
        /// </summary>
        private static ConeStatic factory;

        private static ConeStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<ConeStatic>()); }
        }

        /// <exclude />
        [Extension(typeof(OblaLio.Geometry.ICone))]
        internal class Creator : WrapperCreator<object, Base>
        {
            /// <summary>
            /// Registered by the Extension attribute for ICone, so the base wrapping of an ICone
            /// produces a Cone.
            /// </summary>
            public override Base CreateWrapper(Object subject)
            {
                return new Cone((OblaLio.Geometry.ICone)subject);
            }
        }
        #endregion
        #endregion

		#region operators
		/// <summary>
		/// Cone multiplication operator.
		/// </summary>
		public static Cone operator *(Matrix trans, Cone cone)
		{
			// A null cone gives null rather than throwing, so `matrix * cone` can be chained over
			// optional values.
			if (cone != null)
				return cone.CreateTransformedCopy(trans);
			return null;
		}

        ///<summary>
        /// Creates a copy of this cone transformed by the specified transformation.
        ///</summary>
        ///<param name="trans">Transformation in which the copy is applied.</param>
        ///<returns>The transformed object.</returns>
		public Cone CreateTransformedCopy(Matrix trans) { return Cone.Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans))); }
		#endregion
        /// <summary>
        /// Creates a cone.
        /// </summary>
        /// <param name="radius">The radius of the cone at the center of the frame must be positive.</param>
        /// <param name="halfAngle">The half angle of the cone must not be 0.</param>
		public static Cone Create(Frame frame, double radius, double halfAngle)
        {
            // Argument checks and construction happen in ConeStatic, not here.
            return Static.Create(frame, radius, halfAngle);
        }

        /// <summary>
        /// The radius of the cone at the origin of the frame.
        /// </summary>
        public double Radius { get { return Subject.Radius; } }

        /// <summary>
        /// The half angle of the cone.
        /// </summary>
        public double HalfAngle { get { return Subject.HalfAngle; } }

        /// <summary>
        /// Gets the length of a geodesic on the surface that joins the two specified points. 
        /// </summary>
        /// <returns>The geodesic curve is returned in a unique form so the length is unique.</returns>
        public override double GetLength(PointUV paramA, PointUV paramB)
        {
            // The special cases below depend only on the direction of the parameter step, not on
            // its size.
            VectorUV paramDelta = paramB - paramA;
            DirectionUV paramDir = paramDelta.Direction;

            // With no change in u, the path runs straight up a generator line. Its length is the
            // axial step divided by cos(halfAngle). For example, dv = 3 with halfAngle = 60° gives
            // 3 / 0.5 = 6.
            if(Accuracy.AngleIsZero(paramDir.U))
            {
                return Math.Abs(paramDelta.V / Math.Cos(HalfAngle));
            }

            // With no change in v, the path is an arc of the circle at height v. For example,
            // Radius 2, v = 1 and halfAngle = 45° give a circle radius of 3, so du = π/2 gives
            // about 4.71. Because V is constant, paramA.V alone fixes the circle.
            if (Accuracy.LengthIsZero(paramDir.V))
            {
                double Radius2 = Radius + paramA.V * Math.Tan(HalfAngle);
                return Math.Abs(paramDelta.U * Radius2);
            }

            // Mixed directions are not closed-form on a cone, so the general surface geodesic is
            // used.
            return base.GetLength(paramA, paramB);
        }

        public override bool TryOffsetParam(PointUV start, DirectionUV dir, double distance, out PointUV result)
        {
            // Moving along a generator by `distance` changes v by cos(halfAngle)·distance, which
            // is the inverse of the GetLength case above.
            if (Accuracy.AngleIsZero(dir.U))
            {
                result = start + dir * (Math.Cos(HalfAngle) * distance);
                return true;
            }

            // Moving around a circle changes u by distance / r, where r is the circle radius at
            // start.V.
            if (Accuracy.LengthIsZero(dir.V))
            {
                double Radius2 = Radius + start.V * Math.Tan(HalfAngle);
                // At the apex the radius is zero and no angle change covers the distance, so the
                // start is returned unchanged instead of dividing by zero. The result is still
                // reported as success.
                result = Accuracy.LengthIsZero(Radius2 ) ? start : start + dir * (distance / Radius2);
                return true;
            }

            return base.TryOffsetParam(start, dir, distance, out result);
        }

        ///<summary>
        /// The frame of the cone. The origin lies on the cone axis where the cone has its
        /// <see cref="Radius"/>, and the z-axis runs along the cone axis.
        ///</summary>
        public Frame Frame { get { return Frame.Wrap(Subject.Frame); } }

        /// <summary>
        /// The axis of the cone. This is the same as the z-axis of the cone's frame.
        /// </summary>
        public Line Axis { get { return Line.Wrap(Subject.Axis); } }
    }

    /// <exclude />
    internal class ConeStatic : RemoteStatic
    {
        public Cone Create(Frame frame, double radius, double halfAngle)
        {
            // Both checks run on the calling thread before any work is queued, so bad input fails
            // fast. A zero half angle would be a cylinder, not a cone.
            Argument.LengthIsPositive("radius", radius);
            Argument.AngleIsNotZero("halfAngle", halfAngle);

            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
             delegate
             {
                 var inFrame = Frame.Unwrap("frame", frame);
                 // The kernel cone is built from the frame's origin and its x and y directions.
                 // The z-axis, and so the cone axis, follows from those two.
                 return Cone.Wrap(new OblaLio.Geometry.Cone((inFrame.Origin), inFrame.DirX, inFrame.DirY, radius, halfAngle));
             });

        }
    }
    
}
