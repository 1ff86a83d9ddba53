// Stand-in for the electronics layout database library's PointTerminal: a terminal at a point of a layer.
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public class PointTerminal : Terminal
    {
        internal static readonly PointTerminal Null = new PointTerminal(null, null, "", null, null);

        private readonly PointData point;
        private readonly ILayerReadOnly layer;

        private PointTerminal(Layout layout, Net net, string name, PointData point, ILayerReadOnly layer)
            : base(layout, net, name, false)
        {
            this.point = point;
            this.layer = layer;
        }

        /// <summary>
        /// A new terminal at the point; a null terminal when the name is taken.
        /// </summary>
        public static PointTerminal Create(Layout layout, Net net, string name, PointData point, ILayerReadOnly layer)
        {
            if (!NameFree(layout, name))
            {
                return Null;
            }
            return new PointTerminal(layout, net, name, point, layer);
        }
    }
}
