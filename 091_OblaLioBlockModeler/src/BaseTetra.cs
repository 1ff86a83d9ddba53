using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// The mesh element for a tetrahedron the mesher returns (eITetra): the base triangle 0-1-2, then the apex 3.
    /// Faces lists each face with a quadrilateral in the order its two triangles are cut from ((0,1,2) and (1,2,3),
    /// as the cut plane display reads them); Edges lists each edge once.
    /// </summary>
    class BaseTetra : MeshElement
    {
        private static readonly int[][] faces = new int[][] { new int[] { 0, 1, 2 }, new int[] { 0, 1, 3 }, new int[] { 1, 2, 3 }, new int[] { 2, 0, 3 } };
        private static readonly int[][] edges = new int[][] { new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 2, 0 }, new int[] { 0, 3 }, new int[] { 1, 3 }, new int[] { 2, 3 } };

        public BaseTetra(_sIcemHexaElement hexaElem)
            : base(4, eIcemElemTypes.eITetra)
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
