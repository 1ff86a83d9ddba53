using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// One straight hatch stroke of a section, from Start to End.
    /// </summary>
    public class HatchLine
    {
        private readonly Point3D start;
        private readonly Point3D end;

        public HatchLine(Point3D start, Point3D end)
        {
            this.start = start;
            this.end = end;
        }

        public Point3D Start
        {
            get { return start; }
        }

        public Point3D End
        {
            get { return end; }
        }
    }
}
