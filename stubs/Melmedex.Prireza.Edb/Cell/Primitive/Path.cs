// Stand-in for the electronics layout database library's Path: a trace primitive of a layout along its center line,
// with the cap styles of its two ends.
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public class Path : Primitive
    {
        private readonly PolygonData centerLine;
        private PathEndCapStyle startCap = PathEndCapStyle.Round;
        private PathEndCapStyle endCap = PathEndCapStyle.Round;

        internal Path(Layout layout, Net net, ILayerReadOnly layer, PolygonData centerLine)
            : base(layout, net, layer)
        {
            this.centerLine = centerLine;
        }

        public override PrimitiveType GetPrimitiveType()
        {
            return PrimitiveType.Path;
        }

        public PolygonData GetCenterLine()
        {
            return centerLine;
        }

        public bool GetEndCapStyle(out PathEndCapStyle start, out PathEndCapStyle end)
        {
            start = startCap;
            end = endCap;
            return true;
        }

        public bool SetEndCapStyle(PathEndCapStyle start, PathEndCapStyle end)
        {
            startCap = start;
            endCap = end;
            return true;
        }
    }
}
