using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>Represents an axis-aligned box in three dimensions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V13.Geometry.Box and OblaLio.Geometry.Box(internal).</remarks>
    [Serializable]
    public struct Box
    {
        /// <summary>The empty box (default(Box) wraps the kernel's empty box).</summary>
        public static readonly Box Empty = new Box();

        /// <summary>The wrapped internal box.</summary>
        readonly OblaLio.Geometry.Box subject;

        private Box(OblaLio.Geometry.Box subject)
        {
            this.subject = subject;
        }

        internal static Box Wrap(OblaLio.Geometry.Box subject)
        {
            return new Box(subject);
        }

        internal static OblaLio.Geometry.Box Unwrap(string argName, Box wrapper)
        {
            return wrapper.subject;
        }

        /// <summary>The extent of the box along X, Y and Z.</summary>
        public Vector Size
        {
            get { return Vector.Wrap(subject.Size); }
        }
    }
}
