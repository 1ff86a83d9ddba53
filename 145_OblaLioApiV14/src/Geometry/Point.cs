using System;

namespace OblaLio.Api.V14.Geometry
{
    /// <summary>
    /// A point in three dimensions (as V17's): it wraps the program's Point3D.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z})")]
    public struct Point
    {
        readonly OblaLio.Geometry.Point3D subject;

        private Point(OblaLio.Geometry.Point3D subject)
        {
            this.subject = subject;
        }

        internal static Point Wrap(OblaLio.Geometry.Point3D subject)
        {
            return new Point(subject);
        }

        internal static OblaLio.Geometry.Point3D Unwrap(string argName, Point wrapper)
        {
            return wrapper.subject;
        }

        public double X
        {
            get { return subject.X; }
        }

        public double Y
        {
            get { return subject.Y; }
        }

        public double Z
        {
            get { return subject.Z; }
        }
    }
}
