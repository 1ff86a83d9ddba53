/*
 * Holds a poly-face mesh as an empty list of points and an empty list of face records, where each
 * face record has four integer vertex slots.
 */
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.TranslatorUtilities
{
    public class AutoCADFaceRecord
    {
        private int[] vertexIds;

        public AutoCADFaceRecord()
        {
            // C# fills a new int array with zeros, so all four indices start at 0.
            this.vertexIds = new int[4];
        }
    }

    public class AutoCADPolyFaceMesh
    {
        private List<AutoCADFaceRecord> faces;
        private List<Point3D> vertices;

        public AutoCADPolyFaceMesh()
        {
            this.vertices = new List<Point3D>();
            this.faces = new List<AutoCADFaceRecord>();
        }
    }
}
