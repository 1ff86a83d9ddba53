/*
 * Shows where a target point falls along a block edge, as a fraction of the edge's length measured
 * from its start vertex, and keeps that fraction as the dimension's value.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class BlockEdgePercentDimension : BlockEdgeDimension
    {
        public BlockEdgePercentDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, IBlockEdge edge, Point3D targetPoint, double percent)
            : base(parent, dimensionGeometry, edge, targetPoint, 2)
        {
            this.percent = percent;
            // Only the percent dimension sets SpecialValueInfo, and the value it holds stays a
            // fraction rather than a number from 0 to 100.
            SpecialValueInfo = OblaLio.Numeric.PercentageValueInfo.Instance;
        }

        public static BlockEdgePercentDimension Create(UIObject parent, IBlockEdge edge, Point3D targetPoint)
        {
            double percent = GetPercent(edge, targetPoint);
            ShortestDistanceUIDimensionGeometry geo = new ShortestDistanceUIDimensionGeometry(edge.StartVertex.Position);
            BlockEdgePercentDimension dimension = new BlockEdgePercentDimension(parent, geo, edge, targetPoint, percent);
            dimension.Initialize();

            return dimension;
        }

        public static double GetPercent(IBlockEdge edge, Point3D targetPoint)
        {
            Point3D basePoint = edge.StartVertex.Position;
            Point3D projectedPoint = edge.ProjectPoint(targetPoint, -1);
            // The target is projected onto the edge first, so a point off the edge is measured by
            // its projection: a projection 2.5 units from the start of a 10-unit edge gives 0.25.
            // A zero-length edge gives infinity or NaN rather than an exception.
            return Point3D.GetDistanceOfTwoPoints(basePoint, projectedPoint) / edge.Length;
        }

        public double Percent
        {
            get { return percent; }
            // Setting Percent changes Value without moving TargetPoint.
            set { percent = value; }
        }

        double percent;

        public override double Value
        {
            get { return percent; }
        }
    }
}
