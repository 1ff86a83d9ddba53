using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// The mesh element for a triangle the mesher returns (eITri): the three corners in loop order. Faces lists
    /// each face with a quadrilateral in the order its two triangles are cut from ((0,1,2) and (1,2,3), as the cut
    /// plane display reads them); Edges lists each edge once.
    /// </summary>
    class BaseTriangle : MeshElement
    {
        private static readonly int[][] faces = new int[][] { new int[] { 0, 1, 2 } };
        private static readonly int[][] edges = new int[][] { new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 2, 0 } };

        public BaseTriangle(_sIcemHexaElement hexaElem)
            : base(3, eIcemElemTypes.eITri)
        {
        }

        public override int[][] Edges()
        {
            return edges;
        }

        public override int[][] Faces()
        {
            return faces;
        }
    }
}
