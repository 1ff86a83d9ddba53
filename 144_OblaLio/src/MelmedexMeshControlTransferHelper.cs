using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Carries the size controls of faces and edges that a modelling change split or replaced over to
    /// the faces and edges that survive it.
    /// </summary>
    internal static class MelmedexMeshControlTransferHelper
    {
        /// <summary>
        /// For each source face or edge under a size control, the survivors that have no control of their
        /// own get a new control with the same parameters, one per part.
        /// </summary>
        public static void TransferMeshControls(IDictionary<INominalFace, HashSet<INominalFace>> faceTracker, IDictionary<INominalEdge, HashSet<INominalEdge>> edgeTracker)
        {
            foreach (KeyValuePair<INominalFace, HashSet<INominalFace>> item in faceTracker)
            {
                IAnalysisMeshFaceControl control = AnalysisMeshFaceControl.GetControl(item.Key);
                if (control == null)
                    continue;
                List<INominalFace> targets = item.Value.Where(f => f != null && !f.IsDeleted && AnalysisMeshFaceControl.GetControl(f) == null).ToList();
                foreach (IGrouping<IPart, INominalFace> partFaces in targets.GroupBy(f => f.GetParent<IPart>()))
                    AnalysisMeshFaceControl.Create(partFaces.Key, partFaces.ToList(), control);
            }

            foreach (KeyValuePair<INominalEdge, HashSet<INominalEdge>> item in edgeTracker)
            {
                IAnalysisMeshEdgeControl control = AnalysisMeshEdgeControl.GetControl(item.Key);
                if (control == null)
                    continue;
                List<INominalEdge> targets = item.Value.Where(e => e != null && !e.IsDeleted && AnalysisMeshEdgeControl.GetControl(e) == null).ToList();
                foreach (IGrouping<IPart, INominalEdge> partEdges in targets.GroupBy(e => e.GetParent<IPart>()))
                {
                    IAnalysisMeshEdgeControl created = AnalysisMeshEdgeControl.Create(partEdges.Key, partEdges.ToList(), control);
                    IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(created.Definition.Document);
                    if (inputs != null)
                        inputs.AddEdgeControl(created.GetMaster());
                }
            }
        }
    }
}
