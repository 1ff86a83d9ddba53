using ScriptFoundation;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents an ellipse in three dimensions.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Protected)]
    public class Ellipse : Curve, IHasFrame, IHasPlane, IHasAxis
    {
        /// <summary>
        /// Lazily created helper that performs the remote calls for ellipses.
        /// </summary>
        private static EllipseStatic factory;

        internal Ellipse(OblaLio.Geometry.IEllipse subject)
          : base(subject)
        {
        }

        private new OblaLio.Geometry.IEllipse Subject
        {
            get
            {
                // Routed through Unwrap so that members see the same kernel ellipse that callers
                // receive.
                return Ellipse.Unwrap("this", this);
            }
        }

        internal static new Ellipse Wrap(OblaLio.Geometry.IEllipse subject)
        {
          // The base factory builds the wrapper registered for IEllipse; the cast throws
          // InvalidCastException if a different wrapper comes back.
          return (Ellipse)Curve.Wrap((OblaLio.Geometry.ICurve)subject);
        }

        internal new static System.Collections.Generic.ICollection<Ellipse> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.IEllipse> subjects)
        {
          // Each element is converted with the single-object Wrap above.
          return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.IEllipse, Ellipse>(subjects, new System.Converter<OblaLio.Geometry.IEllipse, Ellipse>(Ellipse.Wrap));
        }

        internal new static System.Collections.Generic.IList<Ellipse> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.IEllipse> subjects)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.IEllipse, Ellipse>((System.Collections.Generic.ICollection<OblaLio.Geometry.IEllipse>)subjects, new System.Converter<OblaLio.Geometry.IEllipse, Ellipse>(Ellipse.Wrap));
        }

        internal new static OblaLio.Geometry.IEllipse Unwrap(string argName, Ellipse wrapper)
        {
          return (OblaLio.Geometry.IEllipse)Curve.Unwrap(argName, (Curve)wrapper);
        }

        internal new static System.Collections.Generic.ICollection<OblaLio.Geometry.IEllipse> Unwrap(string argName, System.Collections.Generic.ICollection<Ellipse> wrappers)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<Ellipse, OblaLio.Geometry.IEllipse>(wrappers, (new System.Converter<Ellipse, OblaLio.Geometry.IEllipse>((Ellipse wrapper) =>
          {
            // The caller's argument name is passed on so that a failure on any element reports
            // that argument.
            return Ellipse.Unwrap(argName, wrapper);
          })));
        }

        internal new static System.Collections.Generic.IList<OblaLio.Geometry.IEllipse> Unwrap(string argName, System.Collections.Generic.IList<Ellipse> wrappers)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<Ellipse, OblaLio.Geometry.IEllipse>((System.Collections.Generic.ICollection<Ellipse>)wrappers, (new System.Converter<Ellipse, OblaLio.Geometry.IEllipse>((Ellipse wrapper) =>
          {
            return Ellipse.Unwrap(argName, wrapper);
          })));
        }

        private static EllipseStatic Static
        {
          get
          {
            // Created on first use and then shared by all ellipses.
            return Ellipse.factory ?? (Ellipse.factory = SingleCall.Create<EllipseStatic>());
          }
        }

        /// <summary>
        /// Multiplies a matrix by an object. 
        /// </summary>
        public static Ellipse operator *(Matrix trans, Ellipse ellipse)
        {
          // The cast to Base makes this a null test through Base's equality operator. A null
          // ellipse yields null instead of throwing.
          if (!(ellipse == (Base)null))
                return ellipse.CreateTransformedCopy(trans);
            else
                return null;
        }

        /// <summary>
        /// Creates a new instance of this object with the specified transformation applied.
        /// </summary>
        public Ellipse CreateTransformedCopy(Matrix trans)
        {
          // The kernel returns a new object, and this ellipse is left unchanged.
          return Ellipse.Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
        }

        /// <summary>
        /// Create a new ellipse with the given frame, major radius, and minor radius.  The major radius 
        /// lies along the frame's X vector, and the minor radius lies along the frame's Y vector.
        /// </summary>
        /// <param name="frame">The frame that the ellipse will lie on</param>
        /// <param name="majorRadius">The major radius of the ellipse</param>
        /// <param name="minorRadius">The minor radius of the ellipse</param>
        public static Ellipse Create(Frame frame, Double majorRadius, Double minorRadius)
        {
            // Both radii are checked in EllipseStatic before construction.
            return Ellipse.Static.Create(frame, majorRadius, minorRadius);
        }

        /// <summary>
        /// Return the major radius of the ellipse.
        /// </summary>
        public Double MajorRadius
        {
            get { return Subject.MajorRadius; }
        }

        /// <summary>
        /// Return the minor radius of the ellipse.
        /// </summary>
        public Double MinorRadius
        {
            get { return Subject.MinorRadius; }
        }

        /// <summary>
        /// The frame that defines the coordinate system for the ellipse.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Frame Frame
        {
          get
          {
            // The frame comes from the kernel object; its X direction carries the major radius.
            return OblaLio.Api.V23.Geometry.Frame.Wrap(((OblaLio.Geometry.IHasFrame)Subject).Frame);
          }
         }

        /// <summary>
        /// The plane that the ellipse lies in.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Plane Plane
        {
          get
          {
            // The plane is read from the kernel object and is not rebuilt from the Frame property.
            return OblaLio.Api.V23.Geometry.Plane.Wrap(((OblaLio.Geometry.IHasPlane)Subject).Plane);
          }
         }

        /// <summary>
        /// The axis that the ellipse lies along (The Z axis of the ellipse's frame).
        /// </summary>
        public OblaLio.Api.V23.Geometry.Line Axis
        {
          get
          {
            // The axis is read from the kernel object and is not rebuilt from the Frame property.
            return OblaLio.Api.V23.Geometry.Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis);
          }
        }

        /// <summary>
        /// <see cref="OblaLio.Api.V23.Base.Base+WrapperCreator"/>
        /// </summary>
        [Extension(typeof(OblaLio.Geometry.IEllipse))]
        internal class Creator : WrapperCreator<object, OblaLio.Api.V23.Base>
        {
            public override OblaLio.Api.V23.Base CreateWrapper(object subject)
            {
                // Registered for IEllipse by the Extension attribute; Wrap depends on this to
                // return an Ellipse.
                return new OblaLio.Api.V23.Geometry.Ellipse((OblaLio.Geometry.IEllipse)subject);
            }
        }
    }
}
