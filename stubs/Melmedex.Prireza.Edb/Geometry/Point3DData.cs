// Stand-in for the electronics layout database library's Point3DData: a point (or a direction) of space, its
// coordinates in metres.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Geometry
{
    public class Point3DData
    {
        public Point3DData(Value x, Value y, Value z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Value X { get; set; }

        public Value Y { get; set; }

        public Value Z { get; set; }
    }
}
