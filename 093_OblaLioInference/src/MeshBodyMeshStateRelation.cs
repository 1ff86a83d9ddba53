using OblaLio.Properties;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// Selects bodies that share one mesh state. The state is fixed at construction, and the
    /// priority is 99.
    /// </summary>
    public class MeshBodyMeshStateRelation : BodyInferredRelation
    {
        readonly MelmedexMeshState meshState;
        readonly SearchInfo searchInfo;

        public MeshBodyMeshStateRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBody, MelmedexMeshState meshState, SearchInfo searchInfo)
            : base(RelationType.MeshBodyMeshState, seedNomBody, nomBody, searchInfo, 99)
        {
            this.meshState = meshState;
            this.searchInfo = searchInfo;
        }

        public MelmedexMeshState MeshState
        {
            get { return meshState; }
        }

        public INominalBody SeedBody
        {
            get
            {
                return Seed as INominalBody;
            }
        }

        public SearchInfo SearchInfo
        {
            get { return searchInfo; }
        }


        public override string Name
        {
            get
            {
                switch (meshState)
                {
                    case MelmedexMeshState.UnMeshedBody:
                        return Resources.AllUnMeshedBodiesMeshState;
                    case MelmedexMeshState.MeshedBody:
                        return Resources.AllMeshedBodiesMeshState;
                    case MelmedexMeshState.PartialMeshBody:
                        return Resources.AllPartialMeshBodiesMeshState;
                    case MelmedexMeshState.FailedMesh:
                        return Resources.AllFailedMeshBodiesMeshState;
                    case MelmedexMeshState.MixedBody:
                        return Resources.AllMixedMeshBodiesMeshState;
                    case MelmedexMeshState.DirtyBody:
                        return Resources.AllDirtyMeshBodiesMeshState;
                    case MelmedexMeshState.BlockingMeshed:
                        return Resources.BlockingMeshedMeshState;
                    // UnknownBody and any state not listed fall through to the unknown label.
                    default: //UnknownBody
                        return Resources.AllUnknownMeshBodiesMeshState;
                }
            }
        }

        /// <summary>
        /// Blocking-meshed uses the same resource in both the plural and the single form.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                switch (meshState)
                {
                    case MelmedexMeshState.UnMeshedBody:
                        return Resources.UnMeshedBodyMeshState;
                    case MelmedexMeshState.MeshedBody:
                        return Resources.MeshedBodyMeshState;
                    case MelmedexMeshState.PartialMeshBody:
                        return Resources.PartialBodyMeshState;
                    case MelmedexMeshState.FailedMesh:
                        return Resources.FailedBodyMeshState;
                    case MelmedexMeshState.MixedBody:
                        return Resources.MixedBodyMeshState;
                    case MelmedexMeshState.DirtyBody:
                        return Resources.DirtyBodyMeshState;
                    case MelmedexMeshState.BlockingMeshed:
                        return Resources.BlockingMeshedMeshState;
                    // Unknown states reuse the unmeshed single-item text.
                    default: //UnknownBody
                        return Resources.UnMeshedBodyMeshState;
                }
            }
        }
      
    }
}
