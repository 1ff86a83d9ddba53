// Stand-in for the electronics layout database library's LayoutObjInstance3DGeometry: a placed object's 3D geometry
// (a bondwire's or a solder ball's) as triangles of points in metres. No geometry engine stands behind the
// stand-in, so it makes none (LayoutObjInstance gives 2D geometry only).
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public class LayoutObjInstance3DGeometry : LayoutObjInstanceGeometry
    {
        private readonly List<Point3DData[]> triangles;

        internal LayoutObjInstance3DGeometry(IEnumerable<Point3DData[]> triangles, string material)
            : base(material)
        {
            this.triangles = triangles.ToList();
        }

        public override bool Is2DGeometry()
        {
            return false;
        }

        /// <summary>
        /// The triangles of the geometry's surface, three points each.
        /// </summary>
        public IEnumerable<Point3DData[]> GetTriangles()
        {
            return triangles.ToList();
        }
    }
}
