using System;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A triangle marker on a handle, at the point a delegate gives, so it follows the handle as
    /// what it sits on changes.
    /// </summary>
    internal class TriangleAdornment
    {
        private readonly Color? color;
        private readonly Func<Point3D> location;

        /// <param name="color">The marker's colour; null takes the handle's.</param>
        /// <param name="location">Gives the point the marker sits at.</param>
        public TriangleAdornment(Color? color, Func<Point3D> location)
        {
            this.color = color;
            this.location = location;
        }

        public Color? Color
        {
            get { return this.color; }
        }

        public Point3D Location
        {
            get { return this.location(); }
        }
    }
}
