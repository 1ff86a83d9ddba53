using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.SpotWelds
{
    /// <summary>
    /// A spot weld point evaluated on a face: the face and the surface evaluation at the point.
    /// </summary>
    public class MelmedexWeldPointEvaluation
    {
        public MelmedexWeldPointEvaluation(INominalFace nominalFace, ISurfaceEvaluation surfaceEvaluation)
        {
            NominalFace = nominalFace;
            SurfaceEvaluation = surfaceEvaluation;
        }

        public INominalFace NominalFace { get; private set; }

        public ISurfaceEvaluation SurfaceEvaluation { get; private set; }
    }
}
