using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio
{
    /// <summary>
    /// Carries mesh settings and mesh state from a body or face that a modelling change split or replaced
    /// over to the bodies or faces that survive it.
    /// </summary>
    internal static class MelmedexMeshSettingsTransferHelper
    {
        /// <summary>
        /// Gives each surviving body that has no mesh settings of its own a copy of the source body's settings.
        /// </summary>
        public static void TransferMeshBodySettings(INominalBody definition, ICollection<INominalBody> survivors)
        {
            IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(definition);
            if (settings == null)
                return;
            List<INominalBody> targets = survivors.Where(b => b != null && !b.IsDeleted && AnalysisMeshBodySettings.GetSettings(b) == null).ToList();
            foreach (IGrouping<IPart, INominalBody> partBodies in targets.GroupBy(b => b.Parent))
                AnalysisMeshBodySettings.Create(partBodies.Key, partBodies.ToList(), settings);
        }

        /// <summary>
        /// Gives each surviving face that has no mesh settings of its own a copy of the source face's settings.
        /// </summary>
        public static void TransferMeshFaceSettings(INominalFace definition, ICollection<INominalFace> survivors)
        {
            IAnalysisMeshFaceSettings settings = AnalysisMeshFaceSettings.GetSettings(definition);
            if (settings == null)
                return;
            List<INominalFace> targets = survivors.Where(f => f != null && !f.IsDeleted && AnalysisMeshFaceSettings.GetSettings(f) == null).ToList();
            foreach (IGrouping<IPart, INominalFace> partFaces in targets.GroupBy(f => f.GetParent<IPart>()))
                AnalysisMeshFaceSettings.Create(partFaces.Key, partFaces.ToList(), settings);
        }

        /// <summary>
        /// When the source was meshed, its survivors are handed to the mesh modeler to be meshed again:
        /// bodies as needing a mesh, faces as modified.
        /// </summary>
        public static void PropagateMesh<T>(T definition, ICollection<T> survivors, ILorlaLin meshModeler, bool isBody = false) where T : class, IEvaluation
        {
            if (survivors.Count == 0)
                return;
            IMelmedexTopologyReference sourceReference = AmiMeshHelper.GetTopologyReference(definition);
            if (sourceReference == null || !meshModeler.IsTopologyMeshed(sourceReference))
                return;
            List<IMelmedexTopologyReference> references = survivors.Where(s => s != null && !s.IsDeleted)
                .Select(s => AmiMeshHelper.GetTopologyReference(s)).Where(r => r != null).ToList();
            if (references.Count == 0)
                return;
            if (isBody)
                meshModeler.SetBodiesListToNeedsMeshed(references);
            else
                meshModeler.SetEntityListToModified(references);
        }
    }
}
