// Stand-in for the electronics layout database library's ArcData: the segment between two points of the layout
// plane (an arc of height zero).
namespace Melmedex.Prireza.Edb.Geometry
{
    public class ArcData
    {
        public ArcData(PointData start, PointData end)
        {
            Start = start;
            End = end;
        }

        public PointData Start { get; }

        public PointData End { get; }

        public double GetLength()
        {
            return Start.Distance(End);
        }
    }
}
