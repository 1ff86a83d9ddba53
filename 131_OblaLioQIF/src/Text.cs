/*
 * A text string paired with its origin point, both fixed at construction and read through get-only
 * properties.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class Text
    {
        private string data;
        private Point3D origin;

        public Text( string data, Point3D origin )
        {
            this.data = data;
            this.origin = origin;
        }
        
        public string Data => data;
        public Point3D Origin => origin;
    }
}
