/*
 * Carries tessellation quality settings in two types. One is a mutable request holding tolerances,
 * a quality level and an undo flag, whose internal arrays record the affected documents and master
 * bodies with their quality info. The other is an immutable triple of custom tolerances.
 */
namespace OblaLio.UserInterface
{
    public class SetBodyTessellationQualityInfo
    {
        public bool GetUndoInfo;
        public int Quality;
        public double SurfaceTol;
        public double NormalTol;
        public double MaxEdgeLength;

        public OblaLio.IDocument[] AffectedDocuments { get { return affectedDocuments; } }
        internal OblaLio.IDocument[] affectedDocuments;
        internal OblaLio.INominalBody[] affectedMasterBodies;
        internal BodyTessellationQualityInfo[] affectedMasterBodiesQualityInfo;
    }



    public struct CustomTessQuality
    {
        public readonly double SurfaceTol;
        public readonly double NormalTol;
        public readonly double MaxEdgeLength;

        public CustomTessQuality(double surfaceToll, double normalToll, double maxEdgeLength)
        {
            this.SurfaceTol = surfaceToll;
            this.NormalTol = normalToll;
            this.MaxEdgeLength = maxEdgeLength;
        }
    }

}
