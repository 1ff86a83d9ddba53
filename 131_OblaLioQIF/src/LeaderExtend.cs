/*
 * Leader with an extension point. Here the extension point is the third argument, before the head
 * form and height, unlike the double-head variant, where it comes last.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class LeaderExtend: Leader
    {
        private Point3D pointExtension;
    
        public LeaderExtend( Point3D startPoint, Point3D endPoint, Point3D pointExtension, LeaderHeadForm headForm, double headHeight) : base(startPoint, endPoint, headForm, headHeight)
        {
            this.pointExtension = pointExtension;
        }
        
        public Point3D PointExtension => pointExtension;
    }
}
