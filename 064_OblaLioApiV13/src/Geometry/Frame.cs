using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>Represents a frame: an origin with three orthonormal directions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V13.Geometry.Frame and OblaLio.Geometry.IFrame(internal).</remarks>
    [Serializable]
    public struct Frame
    {
        /// <summary>The world frame (default(Frame) unwraps to the kernel's world frame).</summary>
        public static readonly Frame World = new Frame(null);

        /// <summary>The wrapped internal frame; null stands for the world frame.</summary>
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

        /// <summary>Creates a frame from its origin and its X and Y directions.</summary>
        public static Frame Create(Point origin, Direction dirX, Direction dirY)
        {
            return Wrap(new OblaLio.Geometry.Frame(Point.Unwrap("origin", origin), Direction.Unwrap("dirX", dirX), Direction.Unwrap("dirY", dirY)));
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
