using System;

using OblaLio.BlockModeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a IAnalysisMeshAspect body feature to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped IAnalysisMeshAspect body feature is compatible with a different IAnalysisMeshAspect body feature.
    /// This class contains mesh statistics and meshing metrics associated with body-based meshing. 
    /// </summary>
    [Serializable]
    public class AnalysisMeshBodyNestedValidationWrapper : AnalysisMeshNestedValidationWrapper
    {
        private int elementCount;
        private int nodeCount;
        private MelmedexMeshState meshState;
        private double maxMetric;
        private double minMetric;
        private double avgMetric;
        private double stdDeviation;

        #region Public Properties

        /// <summary>
        /// The number of elements contained in the mesh body
        /// </summary>
        [ValidationPropertyAttribute]
        public int ElementCount
        {
            get { return elementCount; }
            set { elementCount = value; }
        }

        /// <summary>
        /// The number of nodes contained in the mesh body 
        /// </summary>
        [ValidationPropertyAttribute]
        public int NodeCount
        {
            get { return nodeCount; }
            set { nodeCount = value; }
        }

        /// <summary>
        /// The state of the mesh 
        /// </summary>
        [ValidationPropertyAttribute]
        public MelmedexMeshState MeshState
        {
            get { return meshState; }
            set { meshState = value; }
        }

        /// <summary>
        /// The maximum element metric that is active
        /// </summary>
        [ValidationPropertyAttribute]
        public double MaxMetric
        {
            get { return maxMetric; }
            set { maxMetric = value; }
        }

        /// <summary>
        /// The minimum element metric that is active
        /// </summary>
        [ValidationPropertyAttribute]
        public double MinMetric
        {
            get { return minMetric; }
            set { minMetric = value; }
        }

        /// <summary>
        /// The average element metric that is active
        /// </summary>
        [ValidationPropertyAttribute]
        public double AvgMetric
        {
            get { return avgMetric; }
            set { avgMetric = value; }
        }

        /// <summary>
        /// The standard deviation of the active metric
        /// </summary>
        [ValidationPropertyAttribute]
        public double StdDeviation
        {
            get { return stdDeviation; }
            set { stdDeviation = value; }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Empty constructor for serialization
        /// </summary>
        public AnalysisMeshBodyNestedValidationWrapper()
        {
        }

        /// <summary>
        /// This method validates mesh and metrics for body-based meshing of IBlocking nested object.
        /// </summary>
        /// <param name="mesh"> IMesh object </param>
        /// <param name="parentBlk"> The parent blocking containing the mesh body </param>
        public void AnalysisBlockMeshValidation(IMelmedexBodyMesh mesh, IBlocking parentBlk)
        {
            // -1 marks counts that were never read, which keeps them apart from a real zero.
            elementCount = -1;
            nodeCount = -1;
            meshState = MelmedexMeshState.UnMeshed;
            // The doc pattern variable is unused. The test only requires the context document to
            // be a Document before the mesh state is read.
            if (parentBlk.Context.Document is Document doc)
            {
                // MeshState is taken from the mesh even when no pre-mesh info is available, so the
                // counts can stay -1 while the state is set.
                meshState = mesh.MeshState;
                var hexaBlocks = parentBlk.GetHexaBlocking();
                if (hexaBlocks != null)
                {
                    // Element and node counts come from the hexa blocking, not the mesh modeler,
                    // and only after GetPreMeshInfo succeeds. The metric fields are not set on
                    // this path.
                    if (hexaBlocks.GetPreMeshInfo())
                    {
                        elementCount = hexaBlocks.GetNumElements();
                        nodeCount = hexaBlocks.GetNumMeshNodes();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a wrapper around mesh object supports blocking mesh
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="parent">The parent of the mesh being wrapped</param>
        public AnalysisMeshBodyNestedValidationWrapper(IMelmedexBodyMesh mesh, IEvaluation parent)
        {
            // Blockings take the separate path and return early. A null mesh leaves every field at
            // its default (0 and the enum default), not at -1.
            if (parent is IBlocking)
            {

                if (mesh != null)
                {
                    AnalysisBlockMeshValidation(mesh, parent as IBlocking);
                }
                return;
            }
            // The -1 and Unmeshed values remain if the document or the mesh modeler is
            // unavailable.
            elementCount = -1;
            nodeCount = -1;
            meshState = MelmedexMeshState.UnMeshed;
            Document doc = parent.Context.Document as Document;
            if (doc == null)
            {
                return;
            }

            ILorlaLin docLorlaLin = MelmedexSessionModelManager.Instance.GetDocMeshModeler(doc) as ILorlaLin;
            if (docLorlaLin == null)
            {
                return;
            }

            // Once a modeler exists, the counts and metrics are reset to 0, so 0 means "queried or
            // not meshed", unlike -1.
            meshState = mesh.MeshState;
            elementCount = 0;
            nodeCount = 0;
            maxMetric = 0;
            minMetric = 0;
            avgMetric = 0;
            stdDeviation = 0;
            // Statistics are only queried for an initialized modeler and a mesh that is neither
            // Unmeshed nor Failed. Otherwise everything stays 0.
            if (docLorlaLin.IsInitialized && meshState != MelmedexMeshState.UnMeshed && meshState != MelmedexMeshState.Failed)
            {
                // The topology reference is resolved from the parent's moniker, which ties the
                // statistics to this parent body.
                var topologyReference = docLorlaLin.ModelManager.QueryHelper.GetTopologyReferenceFromMoniker(parent.Moniker);

                docLorlaLin.MeshStatistics.GetMeshStatistics(topologyReference, out elementCount, out nodeCount);
                docLorlaLin.MeshMetrics.GetMeshMetrics(topologyReference, out maxMetric, out minMetric, out avgMetric, out stdDeviation);
            }
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped IAnalysisMeshAspect body feature entity to another. Throws an exception if the other entity is not an IAnalysisMeshAspect body feature entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The IAnalysisMeshAspect body feature being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            AnalysisMeshBodyNestedValidationWrapper otherMeshWrapper = otherWrapper as AnalysisMeshBodyNestedValidationWrapper;
            // The null check is on the cast result, not the argument. A wrapper of another type is
            // caught here as well.
            if (otherMeshWrapper == null)
            {
                throw new NotPossibleException();
            }

            // MeshState is compared exactly. The counts and metrics below use the relative
            // mesh-statistics tolerance.
            if (meshState != otherMeshWrapper.meshState)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "MeshState"), PropertyDifference.Type.Primary);
            }

            // The recorded side is the baseline, so the allowed gap scales with this wrapper's
            // value, not the other one.
            if (!CompareWithTolerance(elementCount, otherMeshWrapper.elementCount))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "ElementCount"), PropertyDifference.Type.Primary);
            }

            if (!CompareWithTolerance(nodeCount, otherMeshWrapper.nodeCount))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "NodeCount"), PropertyDifference.Type.Primary);
            }

            if (!CompareWithTolerance(maxMetric, otherMeshWrapper.maxMetric))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "MaxMetric"), PropertyDifference.Type.Primary);
            }

            if (!CompareWithTolerance(minMetric, otherMeshWrapper.minMetric))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "MinMetric"), PropertyDifference.Type.Primary);
            }

            if (!CompareWithTolerance(avgMetric, otherMeshWrapper.avgMetric))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "AvgMetric"), PropertyDifference.Type.Primary);
            }

            if (!CompareWithTolerance(stdDeviation, otherMeshWrapper.stdDeviation))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "StdDeviation"), PropertyDifference.Type.Primary);
            }
        }
        #endregion Public Methods
    }
}
