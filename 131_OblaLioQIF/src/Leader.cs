/*
 * A leader line with a start point, an end point, a head form and a head height, all fixed in the
 * constructor. The circular, extended and double-head leaders build on it, reusing these four
 * values.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class Leader
    {
        private Point3D startPoint;
        private Point3D endPoint;
        private LeaderHeadForm headForm;
        private double headHeight;

        public Leader( Point3D startPoint, Point3D endPoint, LeaderHeadForm headForm, double headHeight )
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.headForm = headForm;
            this.headHeight = headHeight;
        }
        
        public Point3D StartPoint => startPoint;
        public Point3D EndPoint => endPoint;
        public LeaderHeadForm HeadForm => headForm;
        public double HeadHeight => headHeight;
    }
}
