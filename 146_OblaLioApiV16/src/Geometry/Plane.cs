using OblaLio.Geometry;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>Represents an infinite plane, placed by its frame.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V16.Geometry.Plane and OblaLio.Geometry.IPlane(internal).</remarks>
    public class Plane
    {
        /// <summary>The wrapped internal plane.</summary>
        readonly IPlane subject;

        internal Plane(IPlane subject)
        {
            this.subject = subject;
        }

        internal static Plane Wrap(IPlane subject)
        {
            // A null plane wraps to null, so an absent result stays absent.
            return subject == null ? null : new Plane(subject);
        }

        internal static IPlane Unwrap(string argName, Plane wrapper)
        {
            // A null wrapper unwraps to null; argName is not read here.
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// The program's plane of this wrapper (the instance form of Unwrap).
        /// </summary>
        internal IPlane Unwrap(string argName)
        {
            return Unwrap(argName, this);
        }

        /// <summary>
        /// The plane through the origin spanned by Z and X, so its normal points along Y. A new
        /// plane is created on every access.
        /// </summary>
        public static Plane PlaneZX
        {
            get { return Create(Frame.Create(Point.Origin, Direction.DirZ, Direction.DirX)); }
        }

        /// <summary>Creates the plane of a frame: its origin and its X and Y directions, so its normal is the frame's Z.</summary>
        public static Plane Create(Frame frame)
        {
            var subject = Frame.Unwrap("frame", frame);
            return Wrap(new OblaLio.Geometry.Plane(subject.Origin, subject.DirX, subject.DirY));
        }

        /// <summary>True when the point lies on the plane, within the kernel's length accuracy.</summary>
        public bool ContainsPoint(Point point)
        {
            return subject.ContainsPoint(Point.Unwrap("point", point));
        }

        /// <summary>The frame of the plane.</summary>
        public Frame Frame
        {
            get { return Frame.Wrap(((IHasFrame)subject).Frame); }
        }
    }
}
