/*
 * Shows where a target point falls along a block edge as a fraction of its length, measured from
 * the edge vertex nearer the target. GetBasePoint and GetPercent are also used by the length
 * dimension.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class BlockingEdgePercentDimension : BlockingEdgeDimension
    {
        public BlockingEdgePercentDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, IBlockEdge edge, Point3D targetPoint, double percent)
            : base(parent, dimensionGeometry, edge, targetPoint, 2)
        {
            // The value is assigned through the Percent property, which only stores the field.
            Percent = percent;
            SpecialValueInfo = OblaLio.Numeric.PercentageValueInfo.Instance;
        }

        public static BlockingEdgePercentDimension Create(UIObject parent, IBlockEdge edge, Point3D targetPoint)
        {
            // The same nearer vertex serves as both the measuring origin and the geometry's
            // anchor.
            Point3D startPoint = GetBasePoint(edge, targetPoint);
            double percent = GetPercent(edge, startPoint, targetPoint);

            ShortestDistanceUIDimensionGeometry geo = new ShortestDistanceUIDimensionGeometry(startPoint);
            BlockingEdgePercentDimension dimension = new BlockingEdgePercentDimension(parent, geo, edge, targetPoint, percent);
            dimension.Initialize();

            return dimension;
        }

        public static double GetPercent(IBlockEdge edge, Point3D basePoint, Point3D targetPoint)
        {
            Point3D startPoint = basePoint;
            Point3D projectedPoint = edge.ProjectPoint(targetPoint, -1);
            // A projection 3 units from the base vertex of a 10-unit edge gives 0.3, and a
            // zero-length edge gives infinity or NaN.
            return Point3D.GetDistanceOfTwoPoints(startPoint, projectedPoint) / edge.Length;
        }

        public static Point3D GetBasePoint(IBlockEdge edge, Point3D targetPoint)
        {
            double startDistance = Point3D.GetDistanceOfTwoPoints(edge.StartVertex.Position, targetPoint);
            double endDistance = Point3D.GetDistanceOfTwoPoints(edge.EndVertex.Position, targetPoint);
            // The raw target is compared, not its projection. For an edge from (0,0,0) to (10,0,0)
            // and a target at (7,1,0), the start is 7.07 away and the end 3.16, so the end vertex
            // becomes the base. On a tie the start vertex is returned.
            if (startDistance <= endDistance)
                return edge.StartVertex.Position;
            else
                return edge.EndVertex.Position;
        }

        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        double percent;

        public override double Value
        {
            get { return percent; }
        }
    }
}
