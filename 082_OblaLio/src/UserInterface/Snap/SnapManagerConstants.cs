/*
 * Default depths and a face limit for snapping; the 3D visited depth (150) is fifty times the
 * sketch one (3).
 */
namespace OblaLio.UserInterface.Snap
{
    public static class SnapManagerConstants
    {
        public const int DefaultSketchVisitedDepth = 3;
        public const int Default3DVisitedDepth = 150;
        public const int DefaultCandidateDepth = 3;
        public const int Default3DMaxFaces = 50;
    }
}
