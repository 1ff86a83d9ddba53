using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// What a replace-with-single-face left for the fill tool to show: the new face of the body and
    /// a copy of the body as it was before, so the face's deviation from the old faces can be
    /// drawn. Dispose disposes the copy.
    /// </summary>
    public sealed class ReplaceFaceAccuracyInfo : AnalysisReplaceFaceAccuracyInfo
    {
        public ReplaceFaceAccuracyInfo(INominalBody body, Matrix transformFromMaster, IFace[] newFaces, ISolidBody[] oldBodies)
            : base(body, transformFromMaster, newFaces, oldBodies)
        {
        }
    }
}
