using System;
using ScriptFoundation.Source;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Geometry
{
  /// <summary>
  /// Represents the family of immutable geometric objects in three dimensions.
  /// </summary>
  public class Geometry : Base, ISpatial
    {
        #region Internals
        internal Geometry(OblaLio.Geometry.IGeometry subject)
          : base(subject)
        {
        }

        private new OblaLio.Geometry.IGeometry RawSubject
        {
            // The base class stores the subject untyped; this cast restores the kernel type.
            get { return (OblaLio.Geometry.IGeometry)base.RawSubject; }
        }

        private OblaLio.Geometry.IGeometry Subject
        {
          get
          {
            // Goes through Unwrap, which passes through the raw subject unchanged.
            return Geometry.Unwrap("this", this);
          }
        }

        internal static Geometry Wrap(OblaLio.Geometry.IGeometry subject)
        {
          // The cast requires the wrapper created for the subject's type to derive from Geometry.
          return (Geometry)Geometry.CreateWrapper(subject);
        }

        internal static System.Collections.Generic.ICollection<Geometry> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.IGeometry> subjects)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.IGeometry, Geometry>(subjects, new System.Converter<OblaLio.Geometry.IGeometry, Geometry>(Geometry.Wrap));
        }

        internal static System.Collections.Generic.IList<Geometry> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.IGeometry> subjects)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.IGeometry, Geometry>((System.Collections.Generic.ICollection<OblaLio.Geometry.IGeometry>)subjects, new System.Converter<OblaLio.Geometry.IGeometry, Geometry>(Geometry.Wrap));
        }

        internal static OblaLio.Geometry.IGeometry Unwrap(string argName, Geometry wrapper)
        {
          // Null passes through as null, unlike Frame, which substitutes the world frame.
          if (wrapper == null)
            return null;
          return wrapper.RawSubject;
        }

        internal static System.Collections.Generic.ICollection<OblaLio.Geometry.IGeometry> Unwrap(string argName, System.Collections.Generic.ICollection<Geometry> wrappers)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<Geometry, OblaLio.Geometry.IGeometry>(wrappers, new System.Converter<Geometry, OblaLio.Geometry.IGeometry>(wrapper => { return Geometry.Unwrap(argName, wrapper); }));
        }

        internal static System.Collections.Generic.IList<OblaLio.Geometry.IGeometry> Unwrap(string argName, System.Collections.Generic.IList<Geometry> wrappers)
        {
          return OblaLio.Collections.CollectionHelper.ToArray<Geometry, OblaLio.Geometry.IGeometry>((System.Collections.Generic.ICollection<Geometry>)wrappers, new System.Converter<Geometry, OblaLio.Geometry.IGeometry>(wrapper => { return Geometry.Unwrap(argName, wrapper); }));
        }
        #endregion

        #region Generic methods
        /// <summary>
        /// Multiplies a matrix by an object. 
        /// </summary>
        public static Geometry operator *(Matrix trans, Geometry geometry)
        {
            // A null geometry yields null instead of throwing.
            if (!(geometry == null))
              return geometry.CreateTransformedCopy(trans);
            else
              return null;
        }
        /// <summary>
        /// Creates a new instance of this object with the specified transformation applied.
        /// </summary>
        public Geometry CreateTransformedCopy(Matrix trans)
        {
          // The kernel returns a new object, and this geometry is left unchanged.
          return Geometry.Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
        }
        #endregion

        #region GeometryMethods
        /// <summary>
        /// Determines whether two objects represent the same underlying geometry.
        /// </summary>
        public bool IsCoincident(Geometry other)
        {
          // Checked before the remote call, so a null argument is reported as "other".
          Argument.ObjectIsNotNull("other", other);
          return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
          {
            // Comparing an object with itself succeeds without calling the kernel.
            if (this == other)
              return true;
            bool thisIsSpace = this is Space;
            bool otherIsSpace = other is Space;
            // Two Space objects always coincide, and a Space never coincides with anything else.
            // The kernel comparison below therefore never receives a Space.
            if (thisIsSpace && otherIsSpace)
              return true;
            if (thisIsSpace || otherIsSpace)
              return false;
            return OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms(this.Subject, Geometry.Unwrap("other", other));
          });
        }

        /// <summary>
        /// Projects the point onto the geometry.
        /// </summary>
        public Point ProjectPoint(Point point)
        {
          return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
          {
            // The point is passed to SpatialHelper as the script-level wrapper, not unwrapped.
            return SpatialHelper.ProjectPoint(Subject, point);
          });
        }

        /// <summary>
        /// Determines whether geometry contains the specified point.
        /// </summary>
        public bool ContainsPoint(Point point)
        {
          return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
          {
            // The containment test runs with read access only and may run on any thread.
            return SpatialHelper.ContainsPoint(Subject, point);
          });
        }
        #endregion

        /// <summary>
        /// <see cref="OblaLio.Api.V23.Base.Base+WrapperCreator"/>
        /// </summary>
        [Extension(typeof(OblaLio.Geometry.IGeometry))]
        internal class Creator : WrapperCreator<object, OblaLio.Api.V23.Base>
        {
            public override OblaLio.Api.V23.Base CreateWrapper(object subject)
            {
                // This wrapper is used for kernel geometry that has no more specific Creator
                // registered.
                return new OblaLio.Api.V23.Geometry.Geometry((OblaLio.Geometry.IGeometry)subject);
            }
        }
    }
}
