using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// A run of facet vertices: positions and normals as flat x, y, z lists, with an optional map
    /// of facet index to colour index. Every three vertices form one triangle (FacetStrip and
    /// FacetFan read the same vertices as a strip or a fan).
    /// </summary>
    public class FacetGroup
    {
        internal readonly IList<double> vertexList;
        internal readonly IList<double> normalList;
        internal readonly IDictionary<int, int> colorDict;

        public FacetGroup(IList<double> vertexList, IList<double> normalList)
            : this(vertexList, normalList, new Dictionary<int, int>())
        { }

        public FacetGroup(IList<double> vertexList, IList<double> normalList, IDictionary<int, int> colorDict)
        {
            this.vertexList = vertexList;
            this.normalList = normalList;
            this.colorDict = colorDict ?? new Dictionary<int, int>();
        }

        /// <summary>The number of vertices.</summary>
        public int Count { get { return this.vertexList.Count / 3; } }

        public virtual int FacetCount { get { return this.Count / 3; } }

        public IDictionary<int, int> ColorDict { get { return this.colorDict; } }

        /// <summary>
        /// A vertex's coordinate: components 0 reads the position and 1 the normal; component is
        /// x, y or z (0, 1, 2).
        /// </summary>
        public double this[int components, int index, int component]
        {
            get { return (components == 0 ? this.vertexList : this.normalList)[3 * index + component]; }
        }

        public Box BoundingBox
        {
            get
            {
                Box box = Box.Empty;
                for (int i = 0; i < this.Count; i++)
                    box += this.Position(i);
                return box;
            }
        }

        public virtual IEnumerable<Triple<int, int, int>> Facets()
        {
            for (int i = 0; i + 2 < this.Count; i += 3)
                yield return new Triple<int, int, int>(i, i + 1, i + 2);
        }

        Point3D Position(int index)
        {
            return new Point3D(this.vertexList[3 * index], this.vertexList[3 * index + 1], this.vertexList[3 * index + 2]);
        }

        Direction Normal(int index)
        {
            return new Direction(this.normalList[3 * index], this.normalList[3 * index + 1], this.normalList[3 * index + 2]);
        }

        static void Append(IList<double> list, double x, double y, double z)
        {
            list.Add(x);
            list.Add(y);
            list.Add(z);
        }

        public FacetGroup Mirror(IPlane plane)
        {
            return this.Transform(Matrix.CreateMirror(plane));
        }

        public FacetGroup Scale(NonUniformScale scale)
        {
            var vertices = new List<double>(this.vertexList.Count);
            var normals = new List<double>(this.normalList.Count);
            for (int i = 0; i < this.Count; i++)
            {
                Point3D point = scale * this.Position(i);
                Direction normal = scale * this.Normal(i);
                Append(vertices, point.X, point.Y, point.Z);
                Append(normals, normal.X, normal.Y, normal.Z);
            }
            return new FacetGroup(vertices, normals, new Dictionary<int, int>(this.colorDict));
        }

        public FacetGroup Transform(Matrix trans)
        {
            var vertices = new List<double>(this.vertexList.Count);
            var normals = new List<double>(this.normalList.Count);
            for (int i = 0; i < this.Count; i++)
            {
                Point3D point = trans * this.Position(i);
                Direction normal = trans * this.Normal(i);
                Append(vertices, point.X, point.Y, point.Z);
                Append(normals, normal.X, normal.Y, normal.Z);
            }
            return new FacetGroup(vertices, normals, new Dictionary<int, int>(this.colorDict));
        }
    }
}
