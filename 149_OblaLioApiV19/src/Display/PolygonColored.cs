/*
 * Pairs a Polygon with a single Color in a serializable value type; both are set together in the
 * constructor and exposed read-only.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using System;
using System.Drawing;

namespace OblaLio.Api.V19.Display
{
    [Serializable]
    public struct PolygonColored
    {
        private Polygon polygon;
        private readonly Color color;

        public PolygonColored(Polygon polygon, Color color) : this()
        {
            this.polygon = polygon;
            this.color = color;
        }

        public Polygon Polygon { get { return polygon; } }
        public Color Color { get { return color; } }
    }
}
