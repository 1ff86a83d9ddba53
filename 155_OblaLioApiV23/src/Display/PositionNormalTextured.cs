using OblaLio.Api.V23.Geometry;
using System;

namespace OblaLio.Api.V23.Display
{
    /// <summary>
    /// Immutable vertex carrying a position, a surface normal and a texture parameter.
    /// </summary>
    [Serializable]
    public struct PositionNormalTextured : IHasPosition
    {
        public PositionNormalTextured(Point position, Direction normal, PointUV param)
            : this()
        {
            this.Position = position;
            this.Normal = normal;
            this.Param = param;
        }

        public Point Position { get; private set; }
        public Direction Normal { get; private set; }
        public PointUV Param { get; private set; }

        /// <summary>
        /// Drops the texture parameter, keeping only position and normal.
        /// </summary>
        public PositionNormal PositionNormal
        {
            get { return new PositionNormal(this.Position, this.Normal); }
        }

        /// <summary>
        /// Position and normal are both transformed by the same matrix; the texture parameter is
        /// left untouched.
        /// </summary>
        public static PositionNormalTextured operator *(Matrix trans, PositionNormalTextured vertex)
        {
            return new PositionNormalTextured(trans * vertex.Position, trans * vertex.Normal, vertex.Param);
        }
    }
}
