using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A body tracker that reuses the labels of faces and edges a blend operation removes and
    /// recreates.
    /// </summary>
    public interface IReusableLabelTracker : IBodyTracker
    {
        void OnPrepareStart();
        void OnPrepareEnd();
        void OnApplyStart();
        void OnApplyEnd();
        void Prepare(IEdge edge);
        void StoreFaceLabels(ICollection<INominalFace> nomFaces);
        void ResetFaceLabels(ICollection<INominalFace> nomFaces);
        void AddUsedEdgeLable(INominalEdge nomEdge);
        void SetRelation(ITopology child, ITopology parent);
        void SetRelation(ITopology child, bool negtiveChildKey, ITopology parent);
        void SetRelation(ITopology child, ITopology parent, bool negtiveParentKey);
        bool ContainsChild(ITopology child);
        void Apply(ICollection<Set<INominalEdge>> mergedEdgeGroups = null);
        void Complete();
        bool TryReplaceFaceLabel(INominalBody targetBody, IFace face, INominalFace oldNomFace);
    }
}
