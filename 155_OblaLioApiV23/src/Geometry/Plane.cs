using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>Represents an infinite plane, placed by its frame.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V23.Geometry.Plane and OblaLio.Geometry.IPlane(internal).</remarks>
    public class Plane : Surface
    {
        internal Plane(IPlane subject)
          : base((ISurface) subject)
        {
        }

        /// <summary>The wrapped internal plane.</summary>
        IPlane subject
        {
            get { return Unwrap("this", this); }
        }

        internal static Plane Wrap(IPlane subject)
        {
            // Goes through Surface.Wrap so the wrapper comes from the Creator registered for IPlane.
            return (Plane) Surface.Wrap((ISurface) subject);
        }

        internal static IPlane Unwrap(string argName, Plane wrapper)
        {
            return (IPlane) Surface.Unwrap(argName, (Surface) wrapper);
        }

        internal static System.Collections.Generic.ICollection<IPlane> Unwrap(string argName, System.Collections.Generic.ICollection<Plane> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Plane, IPlane>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// The plane through the origin spanned by X and Y. A new plane is created on every access.
        /// </summary>
        public static Plane PlaneXY
        {
            get { return Create(Frame.Create(Point.Origin, Direction.DirX, Direction.DirY)); }
        }

        /// <summary>
        /// The plane through the origin spanned by Z and X, so its normal points along Y. A new
        /// plane is created on every access.
        /// </summary>
        public static Plane PlaneZX
        {
            get { return Create(Frame.Create(Point.Origin, Direction.DirZ, Direction.DirX)); }
        }

        /// <summary>The plane moved by a transformation; a null plane gives null.</summary>
        public static Plane operator *(Matrix trans, Plane plane)
        {
            if ((object) plane != null)
                return plane.CreateTransformedCopy(trans);
            return (Plane) null;
        }

        /// <summary>A copy of the plane moved by a transformation.</summary>
        public Plane CreateTransformedCopy(Matrix trans)
        {
            return Plane.Wrap(subject.CreateTransformedCopy(Matrix.Unwrap(nameof (trans), trans)));
        }

        /// <summary>Creates the plane of a frame: its origin and its X and Y directions, so its normal is the frame's Z.</summary>
        public static Plane Create(Frame frame)
        {
            var subject = Frame.Unwrap("frame", frame);
            return Wrap(new OblaLio.Geometry.Plane(subject.Origin, subject.DirX, subject.DirY));
        }

        /// <summary>True when the point lies on the plane, within the kernel's length accuracy.</summary>
        public new bool ContainsPoint(Point point)
        {
            return subject.ContainsPoint(Point.Unwrap("point", point));
        }

        /// <summary>The frame of the plane.</summary>
        public Frame Frame
        {
            get { return Frame.Wrap(((OblaLio.Geometry.IHasFrame)subject).Frame); }
        }

        /// <summary>Registered for IPlane subjects, so that Surface.Wrap makes a Plane of them.</summary>
        [Extension(typeof(IPlane))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Plane((IPlane) subject);
            }
        }
    }
}
