/*
 * Leader with a second head form and a connection point. In the constructor, headForm2 comes
 * between headForm and headHeight, while the base itself receives only the first head form and the
 * height.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class LeaderDoubleHead: Leader
    {
        private LeaderHeadForm headForm2;
        private Point3D pointConnection;

        public LeaderDoubleHead(  Point3D startPoint, Point3D endPoint, LeaderHeadForm headForm, LeaderHeadForm headForm2,double headHeight, Point3D pointConnection ) : base( startPoint, endPoint, headForm, headHeight )
        {
            this.pointConnection = pointConnection;
            this.headForm2 = headForm2;
        }
        
        public Point3D PointConnection => pointConnection;
        public LeaderHeadForm HeadForm2 => headForm2;
    }
}
