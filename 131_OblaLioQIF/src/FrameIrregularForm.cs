/*
 * Irregular frame defined by a list of points, kept by reference, in addition to the base
 * position.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class FrameIrregularForm: FrameType
    {
        private IList<Point3D> points;
    
        public FrameIrregularForm(Point3D xy, IList<Point3D> points) : base(xy)
        {
            this.points = points;
        }
        
        public IList<Point3D> Points => points;
    }
}
