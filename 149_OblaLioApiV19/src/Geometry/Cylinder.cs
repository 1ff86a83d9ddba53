using ScriptFoundation;
using ScriptFoundation.Source;
using System;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Represents a cylinder in three dimensions.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Protected)]
    public class Cylinder : Surface, IHasFrame, IHasAxis
    {
        /// <summary>
        /// Lazily created helper that performs the remote calls for cylinders.
        /// </summary>
        private static CylinderStatic factory;

        /// <summary>
        /// Instances are normally produced through Wrap, which reaches this constructor by way of
        /// the Creator registered for ICylinder below.
        /// </summary>
        internal Cylinder(OblaLio.Geometry.ICylinder subject)
          : base(subject)
        {
        }

        private new OblaLio.Geometry.ICylinder Subject
        {
            get
            {
                // Routed through Unwrap so that members see the same kernel cylinder that callers
                // receive when they pass this wrapper as an argument.
                return Cylinder.Unwrap("this", this);
            }
        }

        internal static new Cylinder Wrap(OblaLio.Geometry.ICylinder subject)
        {
            // The base factory builds whatever wrapper is registered for the subject's type; the
            // cast throws InvalidCastException if that wrapper is not a Cylinder.
            return (Cylinder)Surface.Wrap((OblaLio.Geometry.ISurface)subject);
        }

        internal new static System.Collections.Generic.ICollection<Cylinder> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.ICylinder> subjects)
        {
            // Each element is converted with the single-object Wrap above.
            return OblaLio.Collections.CollectionHelper.ToArray < OblaLio.Geometry.ICylinder, Cylinder> (subjects, new System.Converter<OblaLio.Geometry.ICylinder, Cylinder>(Cylinder.Wrap));
        }

        internal new static System.Collections.Generic.IList<Cylinder> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.ICylinder> subjects)
        {
            // The list overload reuses the collection conversion, so both overloads give the same
            // elements.
            return OblaLio.Collections.CollectionHelper.ToArray < OblaLio.Geometry.ICylinder, Cylinder> ((System.Collections.Generic.ICollection<OblaLio.Geometry.ICylinder>)subjects, new System.Converter<OblaLio.Geometry.ICylinder, Cylinder>(Cylinder.Wrap));
        }

        internal new static OblaLio.Geometry.ICylinder Unwrap(string argName, Cylinder wrapper)
        {
            return (OblaLio.Geometry.ICylinder)Surface.Unwrap(argName, (Surface)wrapper);
        }

        internal new static System.Collections.Generic.ICollection<OblaLio.Geometry.ICylinder> Unwrap(string argName, System.Collections.Generic.ICollection<Cylinder> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray < Cylinder, OblaLio.Geometry.ICylinder> (wrappers, (new System.Converter<Cylinder, OblaLio.Geometry.ICylinder>((Cylinder wrapper) =>
            {
                // The caller's argument name is passed on so that a failure on any element reports
                // that argument.
                return Cylinder.Unwrap(argName, wrapper);
            }
            )));
        }

        internal new static System.Collections.Generic.IList<OblaLio.Geometry.ICylinder> Unwrap(string argName, System.Collections.Generic.IList<Cylinder> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray < Cylinder, OblaLio.Geometry.ICylinder> ((System.Collections.Generic.ICollection<Cylinder>)wrappers, (new System.Converter<Cylinder, OblaLio.Geometry.ICylinder>((Cylinder wrapper) =>
            {
                return Cylinder.Unwrap(argName, wrapper);
            }
            )));
        }

        private static CylinderStatic Static
        {
          get
          {
            // Created on first use and then shared by all cylinders.
            return Cylinder.factory ?? (Cylinder.factory = SingleCall.Create<CylinderStatic>());
          }
        }

        /// <summary>
        /// Multiplies a matrix by an object. 
        /// </summary>
        public static Cylinder operator *(Matrix trans, Cylinder cylinder)
        {
            // The cast to Base makes this a null test through Base's equality operator rather than
            // a value comparison. A null cylinder yields null instead of throwing.
            if (!(cylinder == (Base)null))
                return cylinder.CreateTransformedCopy(trans);
            else
                return null;
        }

        /// <summary>
        /// Creates a new instance of this object with the specified transformation applied.
        /// </summary>
        public Cylinder CreateTransformedCopy(Matrix trans)
        {
            // The kernel returns a new object, and this cylinder is left unchanged.
            return Cylinder.Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
        }

        /// <summary>
        /// Creates a new cylinder with the given frame and radius. The Z-axis is set to the Z-axis of the frame. 
        /// The frame normal is the surface parameterization orientation (Right-handed/left-handed coordinate system defined by U parameter, V parameterization and surface normal).
        /// </summary>
        /// <param name="frame">Frame of the cylinder. The Z direction of the frame is the axis direction.</param>
        /// <param name="radius">Radius of the cylinder.</param>
        public static Cylinder Create(Frame frame, Double radius)
        {
          // Radius checking and construction both happen in CylinderStatic.
          return Cylinder.Static.Create(frame, radius);
        }

        /// <summary>
        /// Return the radius of the cylinder.
        /// </summary>
        public Double Radius
        {
            get
            {
                return Subject.Radius;
            }
        }

        /// <summary>
        /// Calculates the distance on the object between two parametric locations.
        /// </summary>
        /// <param name="paramA">The first parametric location.</param>
        /// <param name="paramB">The second parametric location.</param>
        /// <returns>The distance on the object between the two parametric locations.</returns>
        public override Double GetLength(PointUV paramA, PointUV paramB)
        {
            //Optimization for some trivial cases
            VectorUV paramDiff = (paramB - paramA);
            DirectionUV paramDir = paramDiff.Direction;
            // The two shortcuts below treat U as the angle around the axis and V as the length
            // along it. A direction with no U part is a straight line along the axis, so its
            // length is just |ΔV|.
            if (Accuracy.AngleIsZero(paramDir.U))
            {
                //Line along the axis
                return Math.Abs(paramDiff.V);
            }
            // With no V part the path is an arc, so length = |ΔU| × radius. For example, ΔU 0.5 at
            // radius 2 gives 1.
            if (Accuracy.LengthIsZero(paramDir.V))
            {
                //Arc around the axis
                return Math.Abs(paramDiff.U * this.Radius);
            }
            // Mixed directions trace a helix and are left to the general surface computation.
            return base.GetLength(paramA, paramB);
        }

        /// <summary>
        /// Finds the result of an offset operation in parameter space, if the operation is valid.
        /// </summary>
        /// <param name="start">The starting location in parameter space</param>
        /// <param name="dir">A direction in parameter space</param>
        /// <param name="distance">A distance to offset the starting location along the parameter space direction</param>
        /// <param name="result">The result of the offset, if the operation is valid</param>
        /// <returns>True if the offset operation is valid, false if not.</returns>
        public override Boolean TryOffsetParam(PointUV start, DirectionUV dir, Double distance, out PointUV result)
        {
            //Optimization for some trivial cases
            if (Accuracy.AngleIsZero(dir.U))
            {
                //Line along the axis
                result = start + dir*distance;
                // Along the axis a parameter step equals a length, so the distance is applied
                // without scaling.
                return true;
            }
            // An arc offset divides by the radius to turn length into angle. For example, distance
            // 3 at radius 2 advances U by 1.5. Both shortcuts always report success.
            if (Accuracy.LengthIsZero(dir.V))
            {
                //Arc around the axis
                result = start + dir * (distance / this.Radius);
                return true;
            }
            // Any other direction is handed to the base surface, which may report failure.
            return base.TryOffsetParam(start, dir, distance, out result);
        }

        /// <summary>
        /// The frame that defines the local coordinate system for this cylinder. The Z direction of the frame defines the axis direction.
        /// </summary>
        public OblaLio.Api.V19.Geometry.Frame Frame
        {
          get
          {
            // The cast exposes the kernel frame, whose Z direction is the cylinder axis.
            return OblaLio.Api.V19.Geometry.Frame.Wrap(((OblaLio.Geometry.IHasFrame)Subject).Frame);
          }
         }

        /// <summary>
        /// The central axis of the cylinder
        /// </summary>
        public OblaLio.Api.V19.Geometry.Line Axis
        {
          get
          {
            // The axis comes from the kernel object, not from the Frame property above.
            return OblaLio.Api.V19.Geometry.Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis);
          }
        }

        /// <summary>
        /// <see cref="OblaLio.Api.V19.Base.Base+WrapperCreator"/>
        /// </summary>
        [Extension(typeof(OblaLio.Geometry.ICylinder))]
        internal class Creator : WrapperCreator<object, OblaLio.Api.V19.Base>
        {
            public override OblaLio.Api.V19.Base CreateWrapper(object subject)
            {
                // Registered for ICylinder by the Extension attribute; Wrap depends on this to
                // return a Cylinder.
                return new OblaLio.Api.V19.Geometry.Cylinder((OblaLio.Geometry.ICylinder)subject);
            }
        }
    }
}
