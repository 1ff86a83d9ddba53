/*
 * Defines a face relation that names faces by one mesh state, stored at construction. Name and
 * SingleItemName each switch on that state to pick a plural or a singular resource label, with a
 * fallback for any value outside the listed cases. GroupName reuses the plural Name.
 */
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    public class MeshFaceMeshStateRelation : FaceInferredRelation
    {
        public MeshFaceMeshStateRelation(INominalFace seedNomFace, ICollection<INominalFace> nomFaces, MelmedexMeshState meshState, SearchInfo searchInfo) : base(RelationType.MeshFaceMeshState,seedNomFace, nomFaces, searchInfo, 99) 
        {
            this.meshState = meshState;
            this.searchInfo = searchInfo;
        }

        public MelmedexMeshState MeshState
        {
            get { return this.meshState; }
        }

        /// <summary>
        /// Null when the seed is not an INominalFace.
        /// </summary>
        public INominalFace SeedFace
        {
            get
            {
                return this.Seed as INominalFace;
            }
        }

        public SearchInfo SearchInfo
        {
            get
            {
                return this.searchInfo;
            }
        }

        /// <summary>
        /// The cases cover UnMeshed, Meshed, Failed, Dirty, Defeatured and BlockingMeshed; any
        /// other MelmedexMeshState value falls to the unknown-faces label.
        /// </summary>
        public override string Name
        {
            get
            {
                switch (this.meshState)
                {
                    case MelmedexMeshState.UnMeshed:
                        return Resources.AllUnMeshedFacesMeshState;
                    case MelmedexMeshState.Meshed:
                        return Resources.AllMeshedFacesMeshState;
                    case MelmedexMeshState.Failed:
                        return Resources.AllFailedFacesMeshState;
                    case MelmedexMeshState.Dirty:
                        return Resources.AllDirtyMeshFacesMeshState;
                    case MelmedexMeshState.Defeatured:
                        return Resources.AllDefeaturedFacesMeshState;
                    case MelmedexMeshState.BlockingMeshed:
                        // BlockingMeshed returns the same resource here and in SingleItemName, so
                        // its group and single-item texts are identical.
                        return Resources.BlockingMeshedMeshState;
                    default:
                        return Resources.AllUnknownMeshFacesMeshState;
                }
            }
        }

        /// <summary>
        /// Groups take the same plural text as Name, so changing the switch in Name also changes
        /// the group heading.
        /// </summary>
        public override string GroupName
        {
            get
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Unknown states fall back to UnknownFaceMeshState rather than the plural unknown label.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                switch (this.meshState)
                {
                    case MelmedexMeshState.UnMeshed:
                        return Resources.UnMeshedFaceMeshState;
                    case MelmedexMeshState.Meshed:
                        return Resources.MeshedFaceMeshState;
                    case MelmedexMeshState.Failed:
                        return Resources.FailedFaceMeshState;
                    case MelmedexMeshState.Dirty:
                        return Resources.DirtyFaceMeshState;
                    case MelmedexMeshState.Defeatured:
                        return Resources.DefeaturedFaceMeshState;
                    case MelmedexMeshState.BlockingMeshed:
                        return Resources.BlockingMeshedMeshState;
                    default:
                        return Resources.UnknownFaceMeshState;
                }
            }
        }

        /// <summary>
        /// Readonly, so the labels chosen from it stay the same for the relation's lifetime.
        /// </summary>
        private readonly MelmedexMeshState meshState;
        private readonly OblaLio.Inference.SearchInfo searchInfo;
    }
}
