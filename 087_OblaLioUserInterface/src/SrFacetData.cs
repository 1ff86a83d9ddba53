/*
 * One triangle facet given by three face positions, P0 to P2.
 */
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public struct SrFacetData
    {
        public FacePosition P0;
        public FacePosition P1;
        public FacePosition P2;
    }
}
