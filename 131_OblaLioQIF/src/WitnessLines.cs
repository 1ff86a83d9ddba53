/*
 * Holds two witness line segments, each given by its own start and end point, and one width shared
 * by both. The points are stored exactly as passed and never reassigned. The class derives nothing
 * from them, so any check that the segments are consistent lies with the caller.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class WitnessLines
    {
        private double width;
        private Point3D startPoint1;
        private Point3D endPoint1;
        private Point3D startPoint2;
        private Point3D endPoint2;

        public WitnessLines( double width, Point3D startPoint1, Point3D endPoint1, Point3D startPoint2, Point3D endPoint2 )
        {
            this.width = width;
            this.startPoint1 = startPoint1;
            this.endPoint1 = endPoint1;
            this.startPoint2 = startPoint2;
            this.endPoint2 = endPoint2;
        }
        
        public double Width => width;
        public Point3D StartPoint1 => startPoint1;
        public Point3D EndPoint1 => endPoint1;
        public Point3D StartPoint2 => startPoint2;
        public Point3D EndPoint2 => endPoint2;
    }
}
