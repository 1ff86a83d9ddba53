// Stand-in for the electronics layout database library's PrimitiveEdge: the edge of a primitive at a point of it.
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public class PrimitiveEdge : Edge
    {
        private readonly Primitive.Primitive primitive;
        private readonly PointData point;

        private PrimitiveEdge(Primitive.Primitive primitive, PointData point)
        {
            this.primitive = primitive;
            this.point = point;
        }

        public static PrimitiveEdge Create(Primitive.Primitive primitive, PointData point)
        {
            return new PrimitiveEdge(primitive, point);
        }

        public override bool IsNull()
        {
            return primitive == null || primitive.IsNull() || point == null;
        }
    }
}
