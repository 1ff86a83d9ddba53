using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a INominalFace to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped nominal Face is compatible with a different INominalFace.
    /// This class contains mesh statistics associated with face-based meshing.  
    /// </summary>
    [Serializable]
    public class AnalysisMeshFaceNestedValidationWrapper : AnalysisMeshNestedValidationWrapper
    {
        private int elementCount;
        private int nodeCount;

        #region Public Properties

        /// <summary>
        /// The number of elements contained in the mesh face 
        /// </summary>
        [ValidationPropertyAttribute]
        public int ElementCount
        {
            get { return elementCount; }
            set { elementCount = value; }
        }

        /// <summary>
        /// The number of nodes contained in the mesh face 
        /// </summary>
        [ValidationPropertyAttribute]
        public int NodeCount
        {
            get { return nodeCount; }
            set { nodeCount = value; }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Empty constructor for serialization
        /// </summary>
        public AnalysisMeshFaceNestedValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around nominal Face supports mesh Face
        /// </summary>
        /// <param name="mesh"> IMesh object </param>
        /// <param name="nomFace"> nominale Face </param>
        public AnalysisMeshFaceNestedValidationWrapper(IMelmedexBodyMesh mesh, INominalFace nomFace)
        {
            // -1 means the document or an initialized modeler was unavailable. 0 means the modeler
            // was queried, or the face is unmeshed.
            elementCount = -1;
            nodeCount = -1;
            Document doc = nomFace.Context.Document as Document;
            if (doc == null)
            {
                return;
            }

            ILorlaLin docLorlaLin = MelmedexSessionModelManager.Instance.GetDocMeshModeler(doc) as ILorlaLin;
            // An uninitialized modeler exits early, leaving the counts at -1.
            if (docLorlaLin == null || docLorlaLin.IsInitialized == false)
            {
                return;
            }

            var meshState = mesh.MeshState;

            elementCount = 0;
            nodeCount = 0;
            // Unlike the body wrapper, a Failed state still queries statistics here.
            if (meshState != MelmedexMeshState.UnMeshed)
            {
                // The reference is resolved from the face evaluation itself, not from a moniker.
                var topologyReference = docLorlaLin.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomFace);

                docLorlaLin.MeshStatistics.GetMeshStatistics(topologyReference, out elementCount, out nodeCount);
            }
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped nominalFace entity to another. Throws an exception if the other entity is not an nominalFace entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The nominalFace being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            AnalysisMeshFaceNestedValidationWrapper otherMeshWrapper = otherWrapper as AnalysisMeshFaceNestedValidationWrapper;
            // Checks the cast result, so a wrapper of another type is rejected before
            // field access.
            if (otherMeshWrapper == null)
            {
                throw new NotPossibleException();
            }

            // Both counts use the relative tolerance against this wrapper's values. With a
            // baseline of 0 or -1, only an exact match passes.
            if (!CompareWithTolerance(elementCount, otherMeshWrapper.elementCount))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "ElementCount"), PropertyDifference.Type.Primary);
            }

            if (!CompareWithTolerance(nodeCount, otherMeshWrapper.nodeCount))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "NodeCount"), PropertyDifference.Type.Primary);
            }
        }
        #endregion Public Methods
    }
}
