using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// The mesh element for a prism (wedge) the mesher returns (eIPrism): the bottom triangle 0-1-2, then the top
    /// triangle 3-4-5 above it. Faces lists each face with a quadrilateral in the order its two triangles are cut
    /// from ((0,1,2) and (1,2,3), as the cut plane display reads them); Edges lists each edge once.
    /// </summary>
    class BasePrism : MeshElement
    {
        private static readonly int[][] faces = new int[][] { new int[] { 0, 1, 2 }, new int[] { 3, 4, 5 }, new int[] { 0, 1, 3, 4 }, new int[] { 1, 2, 4, 5 }, new int[] { 2, 0, 5, 3 } };
        private static readonly int[][] edges = new int[][] { new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 2, 0 }, new int[] { 3, 4 }, new int[] { 4, 5 }, new int[] { 5, 3 }, new int[] { 0, 3 }, new int[] { 1, 4 }, new int[] { 2, 5 } };

        public BasePrism(_sIcemHexaElement hexaElem)
            : base(6, eIcemElemTypes.eIPrism)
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
