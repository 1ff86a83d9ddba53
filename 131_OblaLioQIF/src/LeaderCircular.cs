/*
 * Circular leader that adds a center point to the start, end, head form and head height of the
 * base leader.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class LeaderCircular: Leader
    {
        private Point3D center;
    
        public LeaderCircular( Point3D startPoint, Point3D endPoint, LeaderHeadForm headForm, double headHeight, Point3D center) : base(startPoint, endPoint, headForm, headHeight)
        {
            this.center = center;
        }
        
        public Point3D Center => center;
    }
}
