using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.PinnedDatumPoints
{
    /// <summary>
    /// A datum point pinned to a face of a body: the point, the face (or other evaluation) it is pinned to, and where
    /// it lies. The CyroTra imprints it on its host as a hosted point, as it does a spot weld's points.
    /// </summary>
    public class MelmedexPinnedDatumPoint
    {
        public MelmedexPinnedDatumPoint(IDatumPoint datumPoint, IEvaluation hostEvaluation, Point3D point)
        {
            DatumPoint = datumPoint;
            HostEvaluation = hostEvaluation;
            Point = point;
        }

        public IDatumPoint DatumPoint { get; private set; }

        public IEvaluation HostEvaluation { get; private set; }

        public Point3D Point { get; private set; }
    }
}
