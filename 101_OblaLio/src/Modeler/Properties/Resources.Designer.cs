namespace OblaLio.Modeler.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OblaLio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string BadReferenceEntities
        {
            get
            {
                return ResourceManager.GetString("BadReferenceEntities", resourceCulture);
            }
        }

        public static string CheckerFaultBadClosureCurve
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBadClosureCurve", resourceCulture);
            }
        }

        public static string CheckerFaultBadClosureGeometry
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBadClosureGeometry", resourceCulture);
            }
        }

        public static string CheckerFaultBadClosureSurface
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBadClosureSurface", resourceCulture);
            }
        }

        public static string CheckerFaultBadClosureSurfaceU
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBadClosureSurfaceU", resourceCulture);
            }
        }

        public static string CheckerFaultBadClosureSurfaceV
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBadClosureSurfaceV", resourceCulture);
            }
        }

        public static string CheckerFaultBadNominalVertex
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBadNominalVertex", resourceCulture);
            }
        }

        public static string CheckerFaultBodyBadRegions
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBodyBadRegions", resourceCulture);
            }
        }

        public static string CheckerFaultBodyCorrupt
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBodyCorrupt", resourceCulture);
            }
        }

        public static string CheckerFaultBodyInsideOut
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBodyInsideOut", resourceCulture);
            }
        }

        public static string CheckerFaultBodyInvalidIdentifiers
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBodyInvalidIdentifiers", resourceCulture);
            }
        }

        public static string CheckerFaultBodyOK
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBodyOK", resourceCulture);
            }
        }

        public static string CheckerFaultBSplineCurveKnots
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBSplineCurveKnots", resourceCulture);
            }
        }

        public static string CheckerFaultBSplineSurfaceUKnots
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBSplineSurfaceUKnots", resourceCulture);
            }
        }

        public static string CheckerFaultBSplineSurfaceVKnots
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultBSplineSurfaceVKnots", resourceCulture);
            }
        }

        public static string CheckerFaultCurveInconsistent
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultCurveInconsistent", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeBadFaceOrder
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeBadFaceOrder", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeBadNominalSPCurve
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeBadNominalSPCurve", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeBadOrder
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeBadOrder", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeBadSPCurve
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeBadSPCurve", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeEdgeIntersect
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeEdgeIntersect", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeNotInFace
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeNotInFace", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeOpen
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeOpen", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeReversed
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeReversed", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeReversedNominalCurve
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeReversedNominalCurve", resourceCulture);
            }
        }

        public static string CheckerFaultEdgeVerticesTouch
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultEdgeVerticesTouch", resourceCulture);
            }
        }

        public static string CheckerFaultFaceBadEdge
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceBadEdge", resourceCulture);
            }
        }

        public static string CheckerFaultFaceBadEdgeOrder
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceBadEdgeOrder", resourceCulture);
            }
        }

        public static string CheckerFaultFaceBadLoops
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceBadLoops", resourceCulture);
            }
        }

        public static string CheckerFaultFaceBadVertex
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceBadVertex", resourceCulture);
            }
        }

        public static string CheckerFaultFaceCheck
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceCheck", resourceCulture);
            }
        }

        public static string CheckerFaultFaceFaceIntersection
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceFaceIntersection", resourceCulture);
            }
        }

        public static string CheckerFaultFaceIntersectsFace
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceIntersectsFace", resourceCulture);
            }
        }

        public static string CheckerFaultFaceLoop
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceLoop", resourceCulture);
            }
        }

        public static string CheckerFaultFaceNoVertexAtSingularity
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceNoVertexAtSingularity", resourceCulture);
            }
        }

        public static string CheckerFaultFaceRedundant
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceRedundant", resourceCulture);
            }
        }

        public static string CheckerFaultFaceWireIntersects
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultFaceWireIntersects", resourceCulture);
            }
        }

        public static string CheckerFaultGeometryCorrupt
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultGeometryCorrupt", resourceCulture);
            }
        }

        public static string CheckerFaultGeometryDegenerate
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultGeometryDegenerate", resourceCulture);
            }
        }

        public static string CheckerFaultInvalidEntity
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultInvalidEntity", resourceCulture);
            }
        }

        public static string CheckerFaultLoopInvalid
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultLoopInvalid", resourceCulture);
            }
        }

        public static string CheckerFaultNominalEdgeOpen
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultNominalEdgeOpen", resourceCulture);
            }
        }

        public static string CheckerFaultNonG1ContinuousCurve
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultNonG1ContinuousCurve", resourceCulture);
            }
        }

        public static string CheckerFaultNonG1ContinuousGeometry
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultNonG1ContinuousGeometry", resourceCulture);
            }
        }

        public static string CheckerFaultNonG1ContinuousSurface
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultNonG1ContinuousSurface", resourceCulture);
            }
        }

        public static string CheckerFaultRegionBadShells
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultRegionBadShells", resourceCulture);
            }
        }

        public static string CheckerFaultSelfIntersectingCurve
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultSelfIntersectingCurve", resourceCulture);
            }
        }

        public static string CheckerFaultSelfIntersectingEdge
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultSelfIntersectingEdge", resourceCulture);
            }
        }

        public static string CheckerFaultSelfIntersectingFace
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultSelfIntersectingFace", resourceCulture);
            }
        }

        public static string CheckerFaultSelfIntersectingGeometry
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultSelfIntersectingGeometry", resourceCulture);
            }
        }

        public static string CheckerFaultSelfIntersectingSurface
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultSelfIntersectingSurface", resourceCulture);
            }
        }

        public static string CheckerFaultShellBadTopologyGeom
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultShellBadTopologyGeom", resourceCulture);
            }
        }

        public static string CheckerFaultShellIntersectsShell
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultShellIntersectsShell", resourceCulture);
            }
        }

        public static string CheckerFaultTopologyCheck
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultTopologyCheck", resourceCulture);
            }
        }

        public static string CheckerFaultTopologyNonG1Continuous
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultTopologyNonG1Continuous", resourceCulture);
            }
        }

        public static string CheckerFaultTopologyNotInModelerLimits
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultTopologyNotInModelerLimits", resourceCulture);
            }
        }

        public static string CheckerFaultTopologyWithoutGeometry
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultTopologyWithoutGeometry", resourceCulture);
            }
        }

        public static string CheckerFaultVertexBad
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultVertexBad", resourceCulture);
            }
        }

        public static string CheckerFaultWireEdgesIntersect
        {
            get
            {
                return ResourceManager.GetString("CheckerFaultWireEdgesIntersect", resourceCulture);
            }
        }

        public static string CollectImprintData
        {
            get
            {
                return ResourceManager.GetString("CollectImprintData", resourceCulture);
            }
        }

        public static string ConvertToHeavyProgress
        {
            get
            {
                return ResourceManager.GetString("ConvertToHeavyProgress", resourceCulture);
            }
        }

        public static string ConvertToLightProgress
        {
            get
            {
                return ResourceManager.GetString("ConvertToLightProgress", resourceCulture);
            }
        }

        public static string CurveGeometryDoesNotLieInFace
        {
            get
            {
                return ResourceManager.GetString("CurveGeometryDoesNotLieInFace", resourceCulture);
            }
        }

        public static string DisjointBody
        {
            get
            {
                return ResourceManager.GetString("DisjointBody", resourceCulture);
            }
        }

        public static string DisplayImprints
        {
            get
            {
                return ResourceManager.GetString("DisplayImprints", resourceCulture);
            }
        }

        public static string EntitiesNotFromSameBody
        {
            get
            {
                return ResourceManager.GetString("EntitiesNotFromSameBody", resourceCulture);
            }
        }

        public static string ExcludedFaultyBodies
        {
            get
            {
                return ResourceManager.GetString("ExcludedFaultyBodies", resourceCulture);
            }
        }

        public static string ExecuteShareTopology
        {
            get
            {
                return ResourceManager.GetString("ExecuteShareTopology", resourceCulture);
            }
        }

        public static string ExtractCurveError
        {
            get
            {
                return ResourceManager.GetString("ExtractCurveError", resourceCulture);
            }
        }

        public static string ExtractingBeams
        {
            get
            {
                return ResourceManager.GetString("ExtractingBeams", resourceCulture);
            }
        }

        public static string FaceFaceCheckFailed
        {
            get
            {
                return ResourceManager.GetString("FaceFaceCheckFailed", resourceCulture);
            }
        }

        public static string Failed
        {
            get
            {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }

        public static string FailedFaceCheck
        {
            get
            {
                return ResourceManager.GetString("FailedFaceCheck", resourceCulture);
            }
        }

        public static string FailedToCreateSideCurve
        {
            get
            {
                return ResourceManager.GetString("FailedToCreateSideCurve", resourceCulture);
            }
        }

        public static string FailedToCreateSideSurface
        {
            get
            {
                return ResourceManager.GetString("FailedToCreateSideSurface", resourceCulture);
            }
        }

        public static string FailedToDeleteEdge
        {
            get
            {
                return ResourceManager.GetString("FailedToDeleteEdge", resourceCulture);
            }
        }

        public static string FailedToExtendGeometry
        {
            get
            {
                return ResourceManager.GetString("FailedToExtendGeometry", resourceCulture);
            }
        }

        public static string FailedToGetEdgeGeometry
        {
            get
            {
                return ResourceManager.GetString("FailedToGetEdgeGeometry", resourceCulture);
            }
        }

        public static string FailedToGetVertexGeometry
        {
            get
            {
                return ResourceManager.GetString("FailedToGetVertexGeometry", resourceCulture);
            }
        }

        public static string FailedToOffset
        {
            get
            {
                return ResourceManager.GetString("FailedToOffset", resourceCulture);
            }
        }

        public static string FailedToOffsetSurfaceGeometry
        {
            get
            {
                return ResourceManager.GetString("FailedToOffsetSurfaceGeometry", resourceCulture);
            }
        }

        public static string FeatureTracksNotSupportedError
        {
            get
            {
                return ResourceManager.GetString("FeatureTracksNotSupportedError", resourceCulture);
            }
        }

        public static string FileOpening
        {
            get
            {
                return ResourceManager.GetString("FileOpening", resourceCulture);
            }
        }

        public static string FileOpeningNoName
        {
            get
            {
                return ResourceManager.GetString("FileOpeningNoName", resourceCulture);
            }
        }

        public static string FileOpeningStatusLine
        {
            get
            {
                return ResourceManager.GetString("FileOpeningStatusLine", resourceCulture);
            }
        }

        public static string FindImprints
        {
            get
            {
                return ResourceManager.GetString("FindImprints", resourceCulture);
            }
        }

        public static string FixingSharedEdgeProblemAreas
        {
            get
            {
                return ResourceManager.GetString("FixingSharedEdgeProblemAreas", resourceCulture);
            }
        }

        public static string FixingSharedFaceProblemAreas
        {
            get
            {
                return ResourceManager.GetString("FixingSharedFaceProblemAreas", resourceCulture);
            }
        }

        public static string FixingSharedVertexProblemAreas
        {
            get
            {
                return ResourceManager.GetString("FixingSharedVertexProblemAreas", resourceCulture);
            }
        }

        public static string FPQWrapperClashFacets
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperClashFacets", resourceCulture);
            }
        }

        public static string FPQWrapperClashPolyLines
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperClashPolyLines", resourceCulture);
            }
        }

        public static string FPQWrapperCoalesceVertices
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperCoalesceVertices", resourceCulture);
            }
        }

        public static string FPQWrapperEmbedNWires
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperEmbedNWires", resourceCulture);
            }
        }

        public static string FPQWrapperFindAndImprintBeams
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperFindAndImprintBeams", resourceCulture);
            }
        }

        public static string FPQWrapperFindEdgeEdgeClashes
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperFindEdgeEdgeClashes", resourceCulture);
            }
        }

        public static string FPQWrapperFindTJunctions
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperFindTJunctions", resourceCulture);
            }
        }

        public static string FPQWrapperFindXJunctions
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperFindXJunctions", resourceCulture);
            }
        }

        public static string FPQWrapperGenerateEdgePolylines
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperGenerateEdgePolylines", resourceCulture);
            }
        }

        public static string FPQWrapperGenerateGlobalFacets
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperGenerateGlobalFacets", resourceCulture);
            }
        }

        public static string FPQWrapperProjectTJunctions
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperProjectTJunctions", resourceCulture);
            }
        }

        public static string FPQWrapperSplitEdges
        {
            get
            {
                return ResourceManager.GetString("FPQWrapperSplitEdges", resourceCulture);
            }
        }

        public static string HistoryTrackingNotSupportedError
        {
            get
            {
                return ResourceManager.GetString("HistoryTrackingNotSupportedError", resourceCulture);
            }
        }

        public static string IdentifyContacts
        {
            get
            {
                return ResourceManager.GetString("IdentifyContacts", resourceCulture);
            }
        }

        public static string ImportStrideDirectToPSProgress
        {
            get
            {
                return ResourceManager.GetString("ImportStrideDirectToPSProgress", resourceCulture);
            }
        }

        public static string ImportStrideProgress
        {
            get
            {
                return ResourceManager.GetString("ImportStrideProgress", resourceCulture);
            }
        }

        public static string ImprintBeam
        {
            get
            {
                return ResourceManager.GetString("ImprintBeam", resourceCulture);
            }
        }

        public static string ImprintBody
        {
            get
            {
                return ResourceManager.GetString("ImprintBody", resourceCulture);
            }
        }

        public static string ImprintCurve
        {
            get
            {
                return ResourceManager.GetString("ImprintCurve", resourceCulture);
            }
        }

        public static string ImprintCurves
        {
            get
            {
                return ResourceManager.GetString("ImprintCurves", resourceCulture);
            }
        }

        public static string ImprintOverlappingBodies
        {
            get
            {
                return ResourceManager.GetString("ImprintOverlappingBodies", resourceCulture);
            }
        }

        public static string InvalidBeams
        {
            get
            {
                return ResourceManager.GetString("InvalidBeams", resourceCulture);
            }
        }

        public static string InvalidReferenceLoop
        {
            get
            {
                return ResourceManager.GetString("InvalidReferenceLoop", resourceCulture);
            }
        }

        public static string InvalidScriptGroupName
        {
            get
            {
                return ResourceManager.GetString("InvalidScriptGroupName", resourceCulture);
            }
        }

        public static string InvalidScriptParameterName
        {
            get
            {
                return ResourceManager.GetString("InvalidScriptParameterName", resourceCulture);
            }
        }

        public static string LoopIsOutsideFace
        {
            get
            {
                return ResourceManager.GetString("LoopIsOutsideFace", resourceCulture);
            }
        }

        public static string MakeComponentsIndependent
        {
            get
            {
                return ResourceManager.GetString("MakeComponentsIndependent", resourceCulture);
            }
        }

        public static string MixedModelingException
        {
            get
            {
                return ResourceManager.GetString("MixedModelingException", resourceCulture);
            }
        }

        public static string ModelNotSatisfiedOnRecord
        {
            get
            {
                return ResourceManager.GetString("ModelNotSatisfiedOnRecord", resourceCulture);
            }
        }

        public static string ModelNotSatisfiedOnReplay
        {
            get
            {
                return ResourceManager.GetString("ModelNotSatisfiedOnReplay", resourceCulture);
            }
        }

        public static string NonLaminarEdges
        {
            get
            {
                return ResourceManager.GetString("NonLaminarEdges", resourceCulture);
            }
        }

        public static string NonManifoldBody
        {
            get
            {
                return ResourceManager.GetString("NonManifoldBody", resourceCulture);
            }
        }

        public static string OperationTerminatedByUser
        {
            get
            {
                return ResourceManager.GetString("OperationTerminatedByUser", resourceCulture);
            }
        }

        public static string PointContact
        {
            get
            {
                return ResourceManager.GetString("PointContact", resourceCulture);
            }
        }

        public static string ProcessingCoincidentAreas
        {
            get
            {
                return ResourceManager.GetString("ProcessingCoincidentAreas", resourceCulture);
            }
        }

        public static string ProcessingInputEntities
        {
            get
            {
                return ResourceManager.GetString("ProcessingInputEntities", resourceCulture);
            }
        }

        public static string ProgressCalculating
        {
            get
            {
                return ResourceManager.GetString("ProgressCalculating", resourceCulture);
            }
        }

        public static string ProgressTitleCoincidentAreaSearch
        {
            get
            {
                return ResourceManager.GetString("ProgressTitleCoincidentAreaSearch", resourceCulture);
            }
        }

        public static string ProgressTrackerSimplifyingBody
        {
            get
            {
                return ResourceManager.GetString("ProgressTrackerSimplifyingBody", resourceCulture);
            }
        }

        public static string ProgressTrackerSimplifyingCaption
        {
            get
            {
                return ResourceManager.GetString("ProgressTrackerSimplifyingCaption", resourceCulture);
            }
        }

        public static string ProgressTrackerSimplifyingFace
        {
            get
            {
                return ResourceManager.GetString("ProgressTrackerSimplifyingFace", resourceCulture);
            }
        }

        public static string RefacetStrideProgress
        {
            get
            {
                return ResourceManager.GetString("RefacetStrideProgress", resourceCulture);
            }
        }

        public static string RevalidateCoincidentEntities
        {
            get
            {
                return ResourceManager.GetString("RevalidateCoincidentEntities", resourceCulture);
            }
        }

        public static string SatisfiedButOverConstrainedDCMConstraintWarning
        {
            get
            {
                return ResourceManager.GetString("SatisfiedButOverConstrainedDCMConstraintWarning", resourceCulture);
            }
        }

        public static string SearchCoincidentEdges
        {
            get
            {
                return ResourceManager.GetString("SearchCoincidentEdges", resourceCulture);
            }
        }

        public static string SearchCoincidentFaces
        {
            get
            {
                return ResourceManager.GetString("SearchCoincidentFaces", resourceCulture);
            }
        }

        public static string SearchCoincidentVertices
        {
            get
            {
                return ResourceManager.GetString("SearchCoincidentVertices", resourceCulture);
            }
        }

        public static string SearchImprints
        {
            get
            {
                return ResourceManager.GetString("SearchImprints", resourceCulture);
            }
        }

        public static string SheetTooSmall
        {
            get
            {
                return ResourceManager.GetString("SheetTooSmall", resourceCulture);
            }
        }

        public static string SimplifyingMesh
        {
            get
            {
                return ResourceManager.GetString("SimplifyingMesh", resourceCulture);
            }
        }

        public static string SplitBeamsForShare
        {
            get
            {
                return ResourceManager.GetString("SplitBeamsForShare", resourceCulture);
            }
        }

        public static string STLToSolidCreateEdges
        {
            get
            {
                return ResourceManager.GetString("STLToSolidCreateEdges", resourceCulture);
            }
        }

        public static string STLToSolidCreateFaces
        {
            get
            {
                return ResourceManager.GetString("STLToSolidCreateFaces", resourceCulture);
            }
        }

        public static string STLToSolidMergeEdges
        {
            get
            {
                return ResourceManager.GetString("STLToSolidMergeEdges", resourceCulture);
            }
        }

        public static string STLToSolidMergingVertices
        {
            get
            {
                return ResourceManager.GetString("STLToSolidMergingVertices", resourceCulture);
            }
        }

        public static string STLToSolidRendering
        {
            get
            {
                return ResourceManager.GetString("STLToSolidRendering", resourceCulture);
            }
        }

        public static string STLToSolidSortingVertices
        {
            get
            {
                return ResourceManager.GetString("STLToSolidSortingVertices", resourceCulture);
            }
        }

        public static string STLToSolidUniqueVertices
        {
            get
            {
                return ResourceManager.GetString("STLToSolidUniqueVertices", resourceCulture);
            }
        }

        public static string StrideTranslationReportLocation
        {
            get
            {
                return ResourceManager.GetString("StrideTranslationReportLocation", resourceCulture);
            }
        }

        public static string SubDivToMeshAddSingularities
        {
            get
            {
                return ResourceManager.GetString("SubDivToMeshAddSingularities", resourceCulture);
            }
        }

        public static string SubDivToMeshFinalize
        {
            get
            {
                return ResourceManager.GetString("SubDivToMeshFinalize", resourceCulture);
            }
        }

        public static string SubDivToMeshInitialTopo
        {
            get
            {
                return ResourceManager.GetString("SubDivToMeshInitialTopo", resourceCulture);
            }
        }

        public static string SubDivToMeshOptimize
        {
            get
            {
                return ResourceManager.GetString("SubDivToMeshOptimize", resourceCulture);
            }
        }

        public static string SubDivToMeshProgressbarTitle
        {
            get
            {
                return ResourceManager.GetString("SubDivToMeshProgressbarTitle", resourceCulture);
            }
        }

        public static string Success
        {
            get
            {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        public static string UnconnectedEdges
        {
            get
            {
                return ResourceManager.GetString("UnconnectedEdges", resourceCulture);
            }
        }

        public static string UnexpectedConstraintCountOnReplay
        {
            get
            {
                return ResourceManager.GetString("UnexpectedConstraintCountOnReplay", resourceCulture);
            }
        }

        public static string UnexpectedCurveCountOnReplay
        {
            get
            {
                return ResourceManager.GetString("UnexpectedCurveCountOnReplay", resourceCulture);
            }
        }

        public static string UnexpectedSurfaceCountOnReplay
        {
            get
            {
                return ResourceManager.GetString("UnexpectedSurfaceCountOnReplay", resourceCulture);
            }
        }

        public static string UnsatisfiedDCMConstraintWarning
        {
            get
            {
                return ResourceManager.GetString("UnsatisfiedDCMConstraintWarning", resourceCulture);
            }
        }

        public static string UnsupportedOperation
        {
            get
            {
                return ResourceManager.GetString("UnsupportedOperation", resourceCulture);
            }
        }

        public static string UpdateDataModel
        {
            get
            {
                return ResourceManager.GetString("UpdateDataModel", resourceCulture);
            }
        }

        public static string UpdatingCoincidentAreas
        {
            get
            {
                return ResourceManager.GetString("UpdatingCoincidentAreas", resourceCulture);
            }
        }

        public static string WrapOffTargetFailure
        {
            get
            {
                return ResourceManager.GetString("WrapOffTargetFailure", resourceCulture);
            }
        }
    }
}
