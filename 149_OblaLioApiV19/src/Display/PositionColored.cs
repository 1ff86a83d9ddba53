/*
 * A serializable vertex that carries a point and a color; multiplying it by a Matrix transforms
 * the point and keeps the color.
 */
using OblaLio.Api.V19.Geometry;
using System;
using System.Drawing;
using Point = OblaLio.Api.V19.Geometry.Point;

namespace OblaLio.Api.V19.Display
{
    [Serializable]
    public struct PositionColored : IHasPosition

    {
        /// <summary>
        /// Chaining to this() initializes all fields, so the auto-properties can be assigned inside
        /// a struct constructor.
        /// </summary>
        public PositionColored(Point position, Color color) : this()
        {
            this.Position = position;
            this.Color = color;
        }

        public Point Position { get; private set; }
        public Color Color { get; private set; }

        public static PositionColored operator *(Matrix trans, PositionColored vertex)
        {
            return new PositionColored(trans * vertex.Position, vertex.Color);
        }
    }
}
