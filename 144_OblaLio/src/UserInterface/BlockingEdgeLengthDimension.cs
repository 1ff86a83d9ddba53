/*
 * Shows the distance along a block edge to where a target point projects onto it, measured from
 * whichever edge vertex is nearer the target, so the value counts from the closer end.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class BlockingEdgeLengthDimension : BlockingEdgeDimension
    {
        public BlockingEdgeLengthDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, IBlockEdge edge, Point3D targetPoint)
            : base(parent, dimensionGeometry, edge, targetPoint, 3)
        {
            length = GetLength(edge, targetPoint);
        }

        public static BlockingEdgeLengthDimension Create(UIObject parent, IBlockEdge edge, Point3D targetPoint)
        {
            // The anchor is the same nearer vertex the length is measured from, chosen once from
            // the initial target.
            ShortestDistanceUIDimensionGeometry geo = new ShortestDistanceUIDimensionGeometry(BlockingEdgePercentDimension.GetBasePoint(edge, targetPoint));
            BlockingEdgeLengthDimension dimension = new BlockingEdgeLengthDimension(parent, geo, edge, targetPoint);
            dimension.Initialize();

            return dimension;
        }

        public static double GetLength(IBlockEdge edge, Point3D targetPoint)
        {
            Point3D startPoint = BlockingEdgePercentDimension.GetBasePoint(edge, targetPoint);
            // Length times fraction is the distance from the chosen vertex to the projection: a
            // projection 3 units from that vertex on a 10-unit edge gives 10 × 0.3 = 3.
            return edge.Length * BlockingEdgePercentDimension.GetPercent(edge, startPoint, targetPoint);
        }

        public void Update(Point3D targetPoint)
        {
            // Update picks the nearer vertex again for the length, but it does not change the
            // geometry's anchor, which was set at creation.
            TargetPoint = targetPoint;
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
