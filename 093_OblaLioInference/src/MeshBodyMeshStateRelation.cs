/*
 * Describes a relation over bodies that share one mesh state, fixed at construction, and turns
 * that state into display text. Name picks a plural resource for the whole group and
 * SingleItemName picks a singular one for a single body. Both switch on the same stored state.
 */
using OblaLio.Properties;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class MeshBodyMeshStateRelation : BodyInferredRelation
    {
        /// <summary>
        /// Readonly, so the state, and with it both names, stays the same for the relation's
        /// lifetime.
        /// </summary>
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
                    // Each listed state has its own plural resource. Any other value falls through
                    // to the unknown-bodies text.
                    case MelmedexMeshState.UnMeshed:
                        return Resources.AllUnMeshedBodiesMeshState;
                    case MelmedexMeshState.Meshed:
                        return Resources.AllMeshedBodiesMeshState;
                    case MelmedexMeshState.Partial:
                        return Resources.AllPartialMeshBodiesMeshState;
                    case MelmedexMeshState.Failed:
                        return Resources.AllFailedMeshBodiesMeshState;
                    case MelmedexMeshState.Mixed:
                        return Resources.AllMixedMeshBodiesMeshState;
                    case MelmedexMeshState.Dirty:
                        return Resources.AllDirtyMeshBodiesMeshState;
                    case MelmedexMeshState.BlockingMeshed:
                        // BlockingMeshed uses the same resource here and in SingleItemName, so its
                        // group and single names read alike.
                        return Resources.BlockingMeshedMeshState;
                    default: //UnknownBody
                        return Resources.AllUnknownMeshBodiesMeshState;
                }
            }
        }

        public override string SingleItemName
        {
            get
            {
                switch (meshState)
                {
                    case MelmedexMeshState.UnMeshed:
                        return Resources.UnMeshedBodyMeshState;
                    case MelmedexMeshState.Meshed:
                        return Resources.MeshedBodyMeshState;
                    case MelmedexMeshState.Partial:
                        return Resources.PartialBodyMeshState;
                    case MelmedexMeshState.Failed:
                        return Resources.FailedBodyMeshState;
                    case MelmedexMeshState.Mixed:
                        return Resources.MixedBodyMeshState;
                    case MelmedexMeshState.Dirty:
                        return Resources.DirtyBodyMeshState;
                    case MelmedexMeshState.BlockingMeshed:
                        return Resources.BlockingMeshedMeshState;
                    default: //UnknownBody
                        // Unlike Name, the fallback here reuses the unmeshed single-body text, so
                        // an unlisted state reads as unmeshed for one body.
                        return Resources.UnMeshedBodyMeshState;
                }
            }
        }
      
    }
}
