using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Collects note polylines as arrays of wrapped points; each EndPolyline appends a snapshot of
    /// the points added since the last StartPolyline.
    /// </summary>
    internal class PolylineHandler : INotePolylineHandler
    {
        readonly bool isMirrored;
        readonly List<Point[]> polylines = new List<Point[]>();
        readonly List<Point> currentPolyline = new List<Point>();

        public PolylineHandler(bool isMirrored = false)
        {
            this.isMirrored = isMirrored;
        }

        public ICollection<OblaLio.Api.V23.Geometry.Point[]> Polylines
        {
            get { return this.polylines; }
        }

        public void StartPolyline()
        {
            this.currentPolyline.Clear();
        }

        public void AddPoint(OblaLio.Geometry.Point3D point)
        {
            this.currentPolyline.Add(Point.Wrap(point));
        }

        public void EndPolyline()
        {
            // Unless mirrored, points are reversed so the stored order is opposite to the order
            // they were added; mirrored input keeps its order.
            if (!this.isMirrored)
                this.currentPolyline.Reverse();
            // ToArray copies the points, so clearing currentPolyline in the next StartPolyline
            // leaves stored polylines unchanged.
            this.polylines.Add(this.currentPolyline.ToArray());
        }
    }
}
