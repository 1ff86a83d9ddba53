/*
 * Describes an inferred relation between a seed edge and its friend edges, keyed by a RelationType
 * value. That value drives the display name, category, image, grouping and single-item behaviour
 * through switch and if tests. Enum aliases share the numeric value of the member they restate, so
 * every switch case written for a member also catches its aliases. The kinds numbered above
 * MeshEdgeDivision fall to the default branches. A relation built with search criteria can be
 * refreshed by Update, which reruns the search and replaces the friends, while the Scripter
 * property hands the kind and the stored SearchInfo to an EdgeRelationScripter.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Properties;
namespace OblaLio.Inference
{
    #region RelationType
    public class EdgeInferredRelation : BaseInferredRelation
    {
        #region IInferredRelation
        /// <summary>
        /// Implicit numbering runs from SurfaceEdgeLoops = 0 up to MeshEdgeDivision = 10, because
        /// each member without a value takes the previous member's value plus one; for example
        /// SameLengthEdges follows DefiningSurface = 0 and so gets 1, and SheetMetalSharpEdges gets
        /// 2.
        /// </summary>
        public enum RelationType
        {
            SurfaceEdgeLoops,
            DefiningSurface = SurfaceEdgeLoops,
            SameLengthEdges,
            SameLength = SameLengthEdges,
            SheetMetalSharpEdges,
            SheetMetalSharpCornerEdges,
            SameLengthEdgesWithSameOrientation,
            SameLengthAndDirection = SameLengthEdgesWithSameOrientation,
            SameLengthEdgesInSameFace,
            SameLengthSameFace = SameLengthEdgesInSameFace,
            SameLengthEdgesOnMatchingConnectedFaces,
            MatchingConnectingFaces = SameLengthEdgesOnMatchingConnectedFaces,
            EqualOrSmallerRadiusSurfaceHole,
            SurfaceHole = EqualOrSmallerRadiusSurfaceHole,
            EdgesWithMeshControl,
            MeshControl = EdgesWithMeshControl,
            MeshEdgeElementSize,
            /// <summary>
            /// MeshEdgeDivision (10) is the base for every explicit value below, giving 11 to 14
            /// for the first extra block and 15 to 19 for the second, which keeps them distinct
            /// from all earlier values; a member inserted above this line without a value would
            /// shift MeshEdgeDivision and all those offsets with it.
            /// </summary>
            MeshEdgeDivision,
            // Kinds the V16 scripting names and records no script line for.
            SameLengthSameFaceConnectedEdges = MeshEdgeDivision + 1,
            SameLengthAndDirectionSameFace = MeshEdgeDivision + 2,
            BoundingLoop = MeshEdgeDivision + 3,
            MeshInflation = MeshEdgeDivision + 4,
            // The V23 scripting's spellings of the relations above: the connected face loop is the
            // surface edge loops, the parallel linear edges the same length edges, the planar
            // parallel linear edges those of the same orientation, the split edge off those on
            // matching connected faces, the isolated cap edge the surface hole and the mesh control
            // member the edges with mesh control.
            ConnectedFaceLoop = SurfaceEdgeLoops,
            ParallelLinearEdges = SameLengthEdges,
            PlanarParallelLinear = SameLengthEdgesWithSameOrientation,
            SplitEdgeOff = SameLengthEdgesOnMatchingConnectedFaces,
            SourceTargetIsolatedCapEdge = EqualOrSmallerRadiusSurfaceHole,
            MeshControlMember = EdgesWithMeshControl,
            // Kinds the V23 scripting names and records no script line for.
            ParallelPlanarCurveEdges = MeshEdgeDivision + 5,
            ParallelNonPlanarEdges = MeshEdgeDivision + 6,
            PlanarOrthogonalLinear = MeshEdgeDivision + 7,
            CylindricalRadiusEdge = MeshEdgeDivision + 8,
            /// <summary>
            /// TangentPair = 10 + 9 = 19, the highest value; a member appended after it without a
            /// value would get 20.
            /// </summary>
            TangentPair = MeshEdgeDivision + 9,
        }

        /// <summary>
        /// Fixed at construction; every switch and test below reads it.
        /// </summary>
        private readonly EdgeInferredRelation.RelationType relationType;
        /// <summary>
        /// Passed unchanged to the EdgeRelationScripter built by Scripter.
        /// </summary>
        private SearchInfo _info;
        /// <summary>
        /// Stays null when the first constructor is used, which makes Update return false.
        /// </summary>
        private readonly ISearchCriteria<INominalEdge> searchCriteria;

        public RelationType EdgeRelationType
        {
            get { return relationType; }
        }

        /// <summary>
        /// Builds a relation that cannot be refreshed, since searchCriteria stays null; the friend
        /// edges reach the base through CollectionConverter, typed as IEvaluation, and priority
        /// passes through unchanged.
        /// </summary>
        public EdgeInferredRelation(
            EdgeInferredRelation.RelationType relationType,
            INominalEdge seedNomEdge, ICollection<INominalEdge> friendNomEdges,
            SearchInfo info, int priority)
            : base(seedNomEdge, new CollectionConverter<INominalEdge, IEvaluation>(friendNomEdges), priority)
        {
            this.relationType = relationType;
            this._info = info;
        }

        /// <summary>
        /// Same as the constructor above, but keeps searchCriteria so that Update can rerun the
        /// search.
        /// </summary>
        public EdgeInferredRelation(
            EdgeInferredRelation.RelationType relationType,
            INominalEdge seedNomEdge, ICollection<INominalEdge> friendNomEdges,
            ISearchCriteria<INominalEdge> searchCriteria,
            SearchInfo info, int priority)
            : base(seedNomEdge, new CollectionConverter<INominalEdge, IEvaluation>(friendNomEdges), priority)
        {
            this.relationType = relationType;
            this._info = info;
            this.searchCriteria = searchCriteria;
        }

        /// <summary>
        /// A new scripter is created on each read, from the kind and the SearchInfo given at
        /// construction.
        /// </summary>
        public override IPowerSelectionScripter Scripter
        {
            get
            {
                return new EdgeRelationScripter(relationType, _info);
            }
        }

        /// <summary>
        /// Returns false and leaves the friends as they are when there are no criteria or the
        /// search yields null; otherwise the result replaces the friends and true is returned.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            if (searchCriteria == null)
                return false;

            ICollection<INominalEdge> query = searchCriteria.ExecuteFind(syncEvents);

            if (query == null)
                return false;

            // A non-null but empty result is still handed to ReplaceFriends.
            this.ReplaceFriends(query);

            return true;
        }

        #endregion

        #region RelationBase

        /// <summary>
        /// The name for this relation.
        /// </summary>
        public override string Name
        {
            get
            {
                // Only the nine members up to EdgesWithMeshControl get a name, aliases included;
                // MeshEdgeElementSize and MeshEdgeDivision break out to the empty string below,
                // the same result the default gives for the kinds from 11 upward.
                switch (relationType)
                {
                case EdgeInferredRelation.RelationType.SurfaceEdgeLoops:
                    return Resources.SurfaceEdgeLoops;

                case EdgeInferredRelation.RelationType.SameLengthEdges:
                    return Resources.SameLengthEdges;

                case EdgeInferredRelation.RelationType.SheetMetalSharpEdges:
                    return Resources.SheetMetalSharpEdges;

                case EdgeInferredRelation.RelationType.SheetMetalSharpCornerEdges:
                    return Resources.SheetMetalSharpCornerEdges;

                case EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation:
                    return Resources.SameLengthEdgesWithSameOrientation;

                case EdgeInferredRelation.RelationType.SameLengthEdgesInSameFace:
                    return Resources.SameLengthEdgesInSameFace;

                case EdgeInferredRelation.RelationType.SameLengthEdgesOnMatchingConnectedFaces:
                    return Resources.SameLengthEdgesOnMatchingConnectedFaces;

                case RelationType.EqualOrSmallerRadiusSurfaceHole:
                    return Resources.EqualOrSmallerRadiusSurfaceHoles;

                case EdgeInferredRelation.RelationType.EdgesWithMeshControl:
                    return Resources.AllEdgesWithSizeControl;
                case EdgeInferredRelation.RelationType.MeshEdgeElementSize:
                case RelationType.MeshEdgeDivision:
                    break;
                default:
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Static, so a category can be found from a kind without an instance. Example: SurfaceHole
        /// (value 7) gives SameSize, MeshControl (8) gives EdgesWithMeshControl, and every other
        /// value, MeshEdgeElementSize included, gives Edges.
        /// </summary>
        public static RelationCategory ResolveCategory(RelationType type)
        {
            if (type == RelationType.EqualOrSmallerRadiusSurfaceHole)
                return RelationCategory.SameSize;
            if (type == RelationType.EdgesWithMeshControl)
                return RelationCategory.EdgesWithMeshControl;
            return RelationCategory.Edges;
        }

        /// <summary>
        /// The category of this relation between nominals.
        /// </summary>
        public override RelationCategory Category
        {
            get { return ResolveCategory(relationType); }
        }

        /// <summary>
        /// The type of image which represents the relation visually.
        /// </summary>
        public override ImageType ImageType
        {
            get
            {
                // Only the surface hole kind (value 7, also SourceTargetIsolatedCapEdge) uses the
                // coaxial image; every other kind, the extra V16 and V23 kinds included, gets the
                // same-parent image.
                if (relationType == RelationType.EqualOrSmallerRadiusSurfaceHole)
                    return ImageType.PowerSelectionCoaxial;
                return ImageType.PowerSelectionSameParent;
            }
        }

        public override bool SupportsSingleItemExpansion
        {
            get
            {
                // Expansion is allowed only for value 8, which is also named MeshControl and
                // MeshControlMember.
                if (this.relationType == RelationType.EdgesWithMeshControl) return true;
                return false;
            }
        }

        public override string SingleItemName
        {
            get
            {
                if (this.relationType == RelationType.EdgesWithMeshControl)
                    return Resources.EdgeWithMeshSizeControl;
                return string.Empty;
            }
        }

        /// <summary>
        /// Ignores eval and returns the same text as SingleItemName.
        /// </summary>
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            if (this.relationType == RelationType.EdgesWithMeshControl)
                return Resources.EdgeWithMeshSizeControl;
            return string.Empty;
        }

        /// <summary>
        /// True if relation supports groups.
        /// </summary>
        public override bool SupportsGroups
        {
            get
            {
                // True only for values 0 and 7 and their aliases, such as ConnectedFaceLoop and
                // SourceTargetIsolatedCapEdge; every other kind, listed or not, returns false.
                switch (relationType)
                {
                    case EdgeInferredRelation.RelationType.SurfaceEdgeLoops:
                    case RelationType.EqualOrSmallerRadiusSurfaceHole:
                        return true;
                    case EdgeInferredRelation.RelationType.SameLengthEdges:
                    case EdgeInferredRelation.RelationType.SheetMetalSharpEdges:
                    case RelationType.SheetMetalSharpCornerEdges:
                    case EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation:
                    case EdgeInferredRelation.RelationType.SameLengthEdgesInSameFace:
                    case EdgeInferredRelation.RelationType.SameLengthEdgesOnMatchingConnectedFaces:
                    case EdgeInferredRelation.RelationType.EdgesWithMeshControl:
                    case EdgeInferredRelation.RelationType.MeshEdgeElementSize:
                    case EdgeInferredRelation.RelationType.MeshEdgeDivision:
                        return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The name of a group defined by this relation.
        /// </summary>
        public override string GroupName
        {
            get
            {
                // Group names exist for value 0, value 7 and values 8 to 10, and the three mesh
                // kinds share one resource; all other kinds fall through to the empty string.
                switch (relationType)
                {
                    case EdgeInferredRelation.RelationType.SurfaceEdgeLoops:
                        return Resources.SurfaceEdgeLoopsGroup;
                    case RelationType.EqualOrSmallerRadiusSurfaceHole:
                        return Resources.EqualOrSmallerRadiusSurfaceHolesParameterized;
                    case EdgeInferredRelation.RelationType.EdgesWithMeshControl:
                    case EdgeInferredRelation.RelationType.MeshEdgeElementSize:
                    case EdgeInferredRelation.RelationType.MeshEdgeDivision:
                        return Resources.AllEdgesWithSizeControl;
                    case EdgeInferredRelation.RelationType.SameLengthEdges:
                    case EdgeInferredRelation.RelationType.SheetMetalSharpEdges:
                    case RelationType.SheetMetalSharpCornerEdges:
                    case EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation:
                    case EdgeInferredRelation.RelationType.SameLengthEdgesInSameFace:
                    case EdgeInferredRelation.RelationType.SameLengthEdgesOnMatchingConnectedFaces:
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// If the selection action created most of the relations, by default we will
        /// also pick inner vertices, which belong to the curves and have the same parent
        /// as the curves.
        /// </summary>
        public override bool IncludeVerticesWithSelection
        {
            // True only for value 0, that is SurfaceEdgeLoops, DefiningSurface or
            // ConnectedFaceLoop.
            get { return relationType == RelationType.SurfaceEdgeLoops; }
        }

        /// <summary>
        /// This determines whether the relation is an inference.
        /// If not, it won't get removed from the document when a new
        /// selection is done.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool IsSameType(IInferredRelation other)
        {
            // The runtime types must match exactly, so a subclass such as
            // MeshEdgeControlElementSizeRelation never matches a plain EdgeInferredRelation. other
            // must be non-null, since GetType is called on it.
            if (this.GetType() != other.GetType())
                return false;

            EdgeInferredRelation nomOther = other as EdgeInferredRelation;

            // The type check above means the cast cannot yield null here. Two relations of the
            // same class and kind match whatever their seeds, friends or parameters.
            return this.relationType == nomOther.relationType;
        }
        #endregion
    }
    #endregion
}
