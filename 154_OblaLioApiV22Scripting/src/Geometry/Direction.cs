using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A unit direction, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    [Serializable]
    public struct Direction
    {
        internal readonly V23.Geometry.Direction Inner;

        internal Direction(V23.Geometry.Direction inner)
        {
            Inner = inner;
        }

        public static readonly Direction DirX = new Direction(V23.Geometry.Direction.DirX);
        public static readonly Direction DirY = new Direction(V23.Geometry.Direction.DirY);
        public static readonly Direction DirZ = new Direction(V23.Geometry.Direction.DirZ);

        /// <summary>
        /// The direction of the vector (x, y, z), which must not be zero.
        /// </summary>
        public static Direction Create(double x, double y, double z)
        {
            return new Direction(V23.Geometry.Direction.Create(x, y, z));
        }

        /// <summary>
        /// The direction as a vector of length one.
        /// </summary>
        public Vector UnitVector
        {
            get { return new Vector(Inner.UnitVector); }
        }
    }
}
