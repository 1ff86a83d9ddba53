using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Measures how far one mesh strays from another: the first mesh picked is the reference, the last one
    /// picked is measured against it, and the largest deviations inside and outside the reference are reported.
    /// </summary>
    internal class MeshDeviationHandler : BaseMeshClickHandler
    {
        public MeshDeviationHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Every vertex of the measured mesh is brought into the reference mesh's own space and its signed
        /// distance to the reference surface taken (negative inside). With fewer than two meshes picked
        /// nothing is measured.
        /// </summary>
        public override bool ExecuteCommand()
        {
            List<IMesh> meshes = AliveTargets.OfType<IMesh>().ToList();
            if (meshes.Count < 2)
                return false;

            IMesh reference = meshes[0];
            IMesh measured = meshes[meshes.Count - 1];
            ConnectedMesh referenceMesh = GraphicsSceneContext.GetMeshDisplay(reference)?.ConnectedMesh;
            ConnectedMesh measuredMesh = GraphicsSceneContext.GetMeshDisplay(measured)?.ConnectedMesh;
            if (referenceMesh == null || measuredMesh == null || measuredMesh.VertexCount() == 0)
                return false;

            Matrix measuredToReference = GetTransformToWorld(reference).Inverse * GetTransformToWorld(measured);
            int count = measuredMesh.VertexCount();
            var points = new Point3D[count];
            for (int i = 0; i < count; i++)
                points[i] = measuredToReference * measuredMesh.Vertices[i].Position;

            var closestPoints = new Point3D[count];
            var distances = new double[count];
            if (!referenceMesh.ComputeClosestPointsWithSignedDistances(points, ref closestPoints, ref distances))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.ComputeDeviationFailed, StatusMessageType.Warning);
                return false;
            }

            double maxInside = Math.Max(0, -distances.Min());
            double maxOutside = Math.Max(0, distances.Max());
            Session.Current.StatusQueue.ReportStatus(
                string.Format("{0} {1}, {2} {3}",
                    Resources.AnalysisDeviationToolMaxInsideDeviationLabel, Length.Format(maxInside),
                    Resources.AnalysisDeviationToolMaxOutsideDeviationLabel, Length.Format(maxOutside)),
                StatusMessageType.Information);
            return true;
        }

        /// <summary>
        /// The display mesh is in master coordinates; an occurrence adds its own placement.
        /// </summary>
        private static Matrix GetTransformToWorld(IMesh mesh)
        {
            Matrix transform = mesh.MasterTransform;
            var occurrenceMesh = mesh as IMeshOcc;
            if (occurrenceMesh != null)
                transform = occurrenceMesh.TransformFromMaster * transform;
            return transform;
        }
    }
}
