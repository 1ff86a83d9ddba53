using System;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>Represents an immutable frame in three dimensions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V18.Geometry.Frame and OblaLio.Geometry.IFrame(internal).</remarks>
    [Serializable]
    public struct Frame
    {
        /// <summary>Null for World and for default(Frame); Unwrap maps both to the kernel world frame.</summary>
        readonly OblaLio.Geometry.IFrame subject;

        private Frame(OblaLio.Geometry.IFrame subject)
        {
            this.subject = subject;
        }

        private OblaLio.Geometry.IFrame Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static Frame Wrap(OblaLio.Geometry.IFrame subject)
        {
            return new Frame(subject);
        }

        internal static OblaLio.Geometry.IFrame Unwrap(string argName, Frame wrapper)
        {
            return wrapper.subject ?? OblaLio.Geometry.Frame.World;
        }

        /// <summary>Creates a frame from its origin and X and Y directions; Z is derived from them.</summary>
        public static Frame Create(Point origin, Direction dirX, Direction dirY)
        {
            return Wrap(new OblaLio.Geometry.Frame(Point.Unwrap("origin", origin), Direction.Unwrap("dirX", dirX), Direction.Unwrap("dirY", dirY)));
        }

        /// <summary>Creates a frame from its origin and Z direction; X and Y are chosen by the kernel.</summary>
        public static Frame Create(Point origin, Direction dirZ)
        {
            return Wrap(new OblaLio.Geometry.Frame(Point.Unwrap("origin", origin), Direction.Unwrap("dirZ", dirZ)));
        }

        /// <summary>The origin of the frame.</summary>
        public Point Origin
        {
            get { return Point.Wrap(Subject.Origin); }
        }

        /// <summary>The X direction of the frame.</summary>
        public Direction DirX
        {
            get { return Direction.Wrap(Subject.DirX); }
        }

        /// <summary>The Y direction of the frame.</summary>
        public Direction DirY
        {
            get { return Direction.Wrap(Subject.DirY); }
        }

        /// <summary>The Z direction of the frame.</summary>
        public Direction DirZ
        {
            get { return Direction.Wrap(Subject.DirZ); }
        }

    }
}
