/*
 * Double-head leader that adds a center point. The other six arguments pass in the same order to
 * the double-head base.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class LeaderDoubleHeadCircular: LeaderDoubleHead
    {
        private Point3D center;

        public LeaderDoubleHeadCircular( Point3D startPoint, Point3D endPoint, LeaderHeadForm headForm, LeaderHeadForm headForm2, double headHeight, Point3D pointConnection, Point3D center) : base( startPoint, endPoint, headForm, headForm2, headHeight, pointConnection)
        {
            this.center = center;
        }
        
        public Point3D Center => center;
    }
}
