/*
 * Shows the distance along a block edge from its start vertex to where a target point projects
 * onto it. Create builds it, and Update or the Length setter keeps it current.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal  class BlockEdgeLengthDimension : BlockEdgeDimension
    {
        public BlockEdgeLengthDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, IBlockEdge edge, Point3D targetPoint)
            : base(parent, dimensionGeometry, edge, targetPoint, 3)
        {
            length = GetLength(edge, targetPoint);
        }

        public static BlockEdgeLengthDimension Create(UIObject parent, IBlockEdge edge, Point3D targetPoint)
        {
            // The dimension is anchored at the start vertex, which is also the point the length is
            // measured from.
            ShortestDistanceUIDimensionGeometry geo = new ShortestDistanceUIDimensionGeometry(edge.StartVertex.Position);
            BlockEdgeLengthDimension dimension = new BlockEdgeLengthDimension(parent, geo, edge, targetPoint);
            dimension.Initialize();

            return dimension;
        }

        public static double GetLength(IBlockEdge edge, Point3D targetPoint)
        {
            // The product equals the distance from the start to the projection: a projection 4
            // units along a 10-unit edge gives 10 × 0.4 = 4.
            return edge.Length * BlockEdgePercentDimension.GetPercent(edge, targetPoint);
        }

        public void Update(Point3D targetPoint)
        {
            TargetPoint = targetPoint;
            // TargetPoint moves even when there is no edge, but the length then keeps its old
            // value.
            if (this.edge != null)
                length = GetLength(this.edge, TargetPoint);
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        double length;

        public override double Value
        {
            get { return length; }
        }
    }
}
