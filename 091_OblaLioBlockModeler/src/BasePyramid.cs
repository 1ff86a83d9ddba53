using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// The mesh element for a pyramid the mesher returns (eIPyra): the base quadrilateral 0-1-2-3 in loop order,
    /// then the apex 4. Faces lists each face with a quadrilateral in the order its two triangles are cut from
    /// ((0,1,2) and (1,2,3), as the cut plane display reads them); Edges lists each edge once.
    /// </summary>
    class BasePyramid : MeshElement
    {
        private static readonly int[][] faces = new int[][] { new int[] { 0, 1, 3, 2 }, new int[] { 0, 1, 4 }, new int[] { 1, 2, 4 }, new int[] { 2, 3, 4 }, new int[] { 3, 0, 4 } };
        private static readonly int[][] edges = new int[][] { new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 2, 3 }, new int[] { 3, 0 }, new int[] { 0, 4 }, new int[] { 1, 4 }, new int[] { 2, 4 }, new int[] { 3, 4 } };

        public BasePyramid(_sIcemHexaElement hexaElem)
            : base(5, eIcemElemTypes.eIPyra)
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
