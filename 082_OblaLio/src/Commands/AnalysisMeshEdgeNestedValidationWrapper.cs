using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a INominalEdge to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped nominal edge is compatible with a different INominalEdge.
    /// </summary>
    [Serializable]
    public class AnalysisMeshEdgeNestedValidationWrapper : AnalysisMeshNestedValidationWrapper
    {
        private int elementCount;
        private int nodeCount;

        #region Public Properties

        /// <summary>
        /// The number of elements contained in the mesh edge 
        /// </summary>
        [ValidationPropertyAttribute]
        public int ElementCount
        {
            get { return elementCount; }
            set { elementCount = value; }
        }

        /// <summary>
        /// The number of nodes contained in the mesh edge 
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
        public AnalysisMeshEdgeNestedValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around nominal edge supports mesh edge
        /// </summary>
        /// <param name="mesh"> IMesh object </param>
        /// <param name="nomEdge"> nominale edge </param>
        public AnalysisMeshEdgeNestedValidationWrapper(IMelmedexBodyMesh mesh, INominalEdge nomEdge)
        {
            // -1 marks a missing document or uninitialized modeler. 0 means queried, or the edge
            // is unmeshed.
            elementCount = -1;
            nodeCount = -1;
            Document doc = nomEdge.Context.Document as Document;
            if (doc == null)
            {
                return;
            }

            ILorlaLin docLorlaLin = MelmedexSessionModelManager.Instance.GetDocMeshModeler(doc) as ILorlaLin;
            if (docLorlaLin == null || docLorlaLin.IsInitialized == false)
            {
                return;
            }

            var meshState = mesh.MeshState;

            elementCount = 0;
            nodeCount = 0;
            // Only Unmeshed skips the query. A Failed mesh is still queried.
            if (meshState != MelmedexMeshState.UnMeshed)
            {
                var topologyReference = docLorlaLin.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomEdge);

                docLorlaLin.MeshStatistics.GetMeshStatistics(topologyReference, out elementCount, out nodeCount);
            }
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped nominalEdge entity to another. Throws an exception if the other entity is not an nominalEdge entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The nominalEdge being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            AnalysisMeshEdgeNestedValidationWrapper otherMeshWrapper = otherWrapper as AnalysisMeshEdgeNestedValidationWrapper;
            // Checks the cast result, so a wrapper of another type is rejected before
            // field access.
            if (otherMeshWrapper == null)
            {
                throw new NotPossibleException();
            }

            // ElementCount is only compared when the baseline is positive. A baseline of 0 or -1
            // never reports an element difference, but node counts are still compared.
            if (elementCount > 0 && !CompareWithTolerance(elementCount, otherMeshWrapper.elementCount))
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
