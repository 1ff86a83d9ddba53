using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// The mesh element for a hexahedron the mesher returns (eIHexa): the bottom quadrilateral 0-1-2-3 in loop
    /// order, then the top 4-5-6-7 above it. Faces lists each face with a quadrilateral in the order its two
    /// triangles are cut from ((0,1,2) and (1,2,3), as the cut plane display reads them); Edges lists each edge
    /// once.
    /// </summary>
    class BaseHexa : MeshElement
    {
        private static readonly int[][] faces = new int[][] { new int[] { 0, 1, 3, 2 }, new int[] { 4, 5, 7, 6 }, new int[] { 0, 1, 4, 5 }, new int[] { 1, 2, 5, 6 }, new int[] { 2, 3, 6, 7 }, new int[] { 3, 0, 7, 4 } };
        private static readonly int[][] edges = new int[][] { new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 2, 3 }, new int[] { 3, 0 }, new int[] { 4, 5 }, new int[] { 5, 6 }, new int[] { 6, 7 }, new int[] { 7, 4 }, new int[] { 0, 4 }, new int[] { 1, 5 }, new int[] { 2, 6 }, new int[] { 3, 7 } };

        public BaseHexa(_sIcemHexaElement hexaElem)
            : base(8, eIcemElemTypes.eIHexa)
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
