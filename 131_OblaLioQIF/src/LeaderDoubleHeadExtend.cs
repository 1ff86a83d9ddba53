/*
 * Double-head leader that adds an extension point. It takes that point last, after the connection
 * point that the double-head base stores.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class LeaderDoubleHeadExtend: LeaderDoubleHead
    {
        private Point3D pointExtension;

        public LeaderDoubleHeadExtend( Point3D startPoint, Point3D endPoint, LeaderHeadForm headForm, LeaderHeadForm headForm2, double headHeight, Point3D pointConnection, Point3D pointExtension) : base( startPoint, endPoint, headForm, headForm2, headHeight, pointConnection)
        {
            this.pointExtension = pointExtension;
        }
        
        public Point3D PointExtension => pointExtension;
    }
}
