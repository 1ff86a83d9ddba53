/*
 * Describes one power-selection relation between a seed face and one or more friend faces, keyed
 * by a RelationType value. Every display, grouping and image query switches on that value.
 * Category resolution and the scripter also derive from it, so enum aliases with equal values
 * always behave identically. The CreateRelation factories resolve model faces to nominal faces and
 * collect their parent bodies into a SearchInfo. They then build the relation, which later hands
 * that SearchInfo to the scripter. Update re-runs the optional search criteria and replaces the
 * friends with whatever the search finds.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    /// <summary>
    /// An inferred relation defined to store the power select relations between faces of two bodies.
    /// </summary>
    public class FaceInferredRelation : BaseInferredRelation
    {
        /// <summary>
        /// The kind of relation; fixed at construction and the sole input to Name, GroupName,
        /// SingleItemName, ImageType, the two Supports flags and the resolved Category.
        /// </summary>
        private readonly RelationType relationType;
        /// <summary>
        /// Stays null unless the criteria-taking constructors are used; while it is null, Update
        /// does nothing and reports false, so the friend set never changes after construction.
        /// </summary>
        private readonly ISearchCriteria<INominalFace> searchCriteria;
        /// <summary>
        /// The category given at construction, when the relation was filed under one; null takes
        /// the category of the relation type.
        /// </summary>
        private readonly RelationCategory? category;
        /// <summary>
        /// Search scope handed unchanged to each new FaceRelationScripter; the factories build it
        /// from the parent bodies of the faces involved.
        /// </summary>
        private readonly SearchInfo _info;

        /// <summary>
        /// Many members are aliases that share the value of an earlier member, so a switch case on
        /// one name also matches every alias. C# rejects duplicate case values, so each switch
        /// below can list only one name per value.
        /// </summary>
        public enum RelationType
        {
            #region Coaxial Face related methods
            CoaxialHole,
            /// <summary>
            /// An alias takes the exact value of its target; the next unassigned member continues
            /// from it, so CoaxialProtrusion becomes 1 because CylindricalInternal is 0.
            /// </summary>
            CylindricalInternal = CoaxialHole,
            CoaxialProtrusion,
            CylindricalExternal = CoaxialProtrusion,
            CoaxialCylinder,
            Cylindrical = CoaxialCylinder,
            CoaxialSurfaces,
            Coaxial = CoaxialSurfaces,
            #endregion

            #region Feature Related Relations
            /// <summary>
            /// Values keep counting past the aliases: Protrusion is 4 and Enclosure 7.
            /// </summary>
            Protrusion,
            Depression,
            InnerFaces,
            Internal = InnerFaces,
            Enclosure,
            #endregion

            #region Fillet Related Relations
            /// <summary>
            /// The fillet block runs from 8 for EqualRadiusFillet to 13 for
            /// EqualOrSmallerSizedChamfer.
            /// </summary>
            EqualRadiusFillet,
            CurvatureSetSame = EqualRadiusFillet,
            EqualOrSmallerRadiusFillet,
            RangeRadiusFillets,
            VariableRadiusFillet,
            FilletVariableNormal = VariableRadiusFillet,
            FilletChain,
            RoundChain = FilletChain,
            EqualOrSmallerSizedChamfer,
            ThinAdjacent = EqualOrSmallerSizedChamfer,
            #endregion

            #region Thin Face Related Relations
            /// <summary>
            /// The thin-face block takes 14 through 17.
            /// </summary>
            AdjacentThinFaces,
            ThinAdjacentParallelOffset = AdjacentThinFaces,
            AdjacentThinFacesSameOffset,
            ThinAdjacentSameOffset = AdjacentThinFacesSameOffset,
            AllThinBaselineFaces,
            SamePlane,
            #endregion

            #region Pattern Related Relations
            /// <summary>
            /// The pattern relations are 18, 19 and 20.
            /// </summary>
            PatternMember,
            AllPatternMembers,
            RecognizedPattern,
            #endregion

            #region Same Size Relations
            /// <summary>
            /// The same-size relations take 21 through 25.
            /// </summary>
            EqualRadiusCylinder,
            CylindricalSameDiameter = EqualRadiusCylinder,
            EqualRadiusProtrusion,
            CylindricalSameDiameterExternal = EqualRadiusProtrusion,
            SameArea,
            EqualOrSmallerRadiusHole,
            SurfaceHole = EqualOrSmallerRadiusHole,
            FaceAreaWithinRange,
            #endregion

            /// <summary>
            /// SameColor is 26 and sits in no region.
            /// </summary>
            SameColor,

            #region Mesh Selection Relations
            /// <summary>
            /// The mesh block runs from 27 to 34; FacesWithMeshStyleControl is 29 because it
            /// follows the alias MeshControl, which is 28.
            /// </summary>
            MeshFaceElementSize,
            FacesWithMeshSizeControl,
            MeshControl = FacesWithMeshSizeControl,
            FacesWithMeshStyleControl,
            FacesWithMeshBoundaryLayersControl,
            MeshInflation = FacesWithMeshBoundaryLayersControl,
            FacesWithMeshOptions,
            MeshFaceOptionsElementSize,
            MeshFaceMeshState,
            FacesWithMatchControl,
            #endregion

            // Faces lying on the seed face's surface.
            Coincident,

            // Kinds the V16 scripting names that no member above means.
            External = Coincident + 1,
            /// <summary>
            /// Coincident follows FacesWithMatchControl (34) and so is 35; these offsets give 36 to
            /// 44, clear of every earlier value. Inserting a member anywhere before Coincident
            /// shifts Coincident and every member defined as an offset from it. None of these kinds
            /// has a case in the switches below, so they take each switch's default or the pre-set
            /// Object name.
            /// </summary>
            FilletConstantNormal = Coincident + 2,
            Tangent = Coincident + 3,
            PatternMemberCoaxial = Coincident + 4,
            BranchInParent = Coincident + 5,
            DefiningSurface = Coincident + 6,
            CylindricalSameRadiusAxis = Coincident + 7,
            Mold = Coincident + 8,
            Symmetric = Coincident + 9,

            // Other spellings callers use for the pattern relations above.
            PatternFace = PatternMember,
            /// <summary>
            /// Pure aliases: each case that handles the target also handles these names.
            /// </summary>
            PatternFaceAll = AllPatternMembers,
            // Other spellings callers use for the same size relations above.
            SameDiameterProtrusion = EqualRadiusProtrusion,
            /// <summary>
            /// SameDiameterCylinder is 21 and SameDiameterProtrusion 22, the same values as their
            /// targets.
            /// </summary>
            SameDiameterCylinder = EqualRadiusCylinder,
            // Other spellings callers use for the thin face relations above.
            AdjacentThin = AdjacentThinFaces,
            /// <summary>
            /// The thin-face aliases hold 14 and 15.
            /// </summary>
            AdjacentThinSameOffset = AdjacentThinFacesSameOffset,

            // The V23 scripting's spellings of the relations above: the concentric ones are the
            // coaxial ones, the open end faces the inner faces, the constant parallel section the
            // equal radius fillet (its script is ByEqualRadiusFillet), the non-preview round
            // relations the variable and chain fillets, the pattern root face member the pattern
            // member, constant area the same area, the surface hole radius the smaller radius hole,
            // by color the same color and the mesh members the faces with mesh size control, element
            // size and boundary layers.
            ConcentricHole = CoaxialHole,
            /// <summary>
            /// Each of these names maps to an existing value, so a relation created under one
            /// behaves exactly like its target everywhere in this class.
            /// </summary>
            ConcentricProtrusion = CoaxialProtrusion,
            ConcentricCylinder = CoaxialCylinder,
            Concentric = CoaxialSurfaces,
            OpenEnd = InnerFaces,
            ConstantParallelSection = EqualRadiusFillet,
            VariableRoundNonPreview = VariableRadiusFillet,
            RoundChainNonPreview = FilletChain,
            PatternRootFaceMember = PatternMember,
            ConstantArea = SameArea,
            BySurfaceHoleRadius = EqualOrSmallerRadiusHole,
            ByColor = SameColor,
            MeshControlMember = FacesWithMeshSizeControl,
            MeshControlElementSize = MeshFaceElementSize,
            MeshInflationMember = FacesWithMeshBoundaryLayersControl,
            // The V23 power selection's names of the fillet relations (rounds).
            Round = EqualRadiusFillet,
            /// <summary>
            /// Round shares 8 with EqualRadiusFillet; IsSameType therefore treats a Round relation
            /// and an EqualRadiusFillet relation as the same type.
            /// </summary>
            EqualOrSmallerRadiusRound = EqualOrSmallerRadiusFillet,
            VariableRadiusRound = VariableRadiusFillet,

            // Kinds the V23 scripting names that no member above means (the equal radius round
            // that is not previewed, the constant chamfer, the circular pattern, the difference
            // face, the linear pattern's root face member, the equivalent member, the round chain
            // end, the vertex coincident faces and the contact region face).
            ByEqualRadiusNonPreview = Coincident + 10,
            /// <summary>
            /// The offsets continue from 10, so ByEqualRadiusNonPreview is 45 and ContactRegionFace
            /// is 53; like the other offset kinds they match no case below.
            /// </summary>
            ConstantChamfer = Coincident + 11,
            CircularPattern = Coincident + 12,
            DifferenceFace = Coincident + 13,
            LinearPatternRootFaceMember = Coincident + 14,
            DADEquivalentMember = Coincident + 15,
            ByRoundChainEnd = Coincident + 16,
            VertexCoincident = Coincident + 17,
            ContactRegionFace = Coincident + 18,
        }

        //This is a unified constructor being used to create a group or a single item. The expansion will be dictated by the
        //relation type.

        public FaceInferredRelation(RelationType relationType, INominalFace seedNomFace, INominalFace friendNomFace,
                                    SearchInfo info, int priority) : base(seedNomFace, friendNomFace, priority)
        {
            // The single-friend form passes one friend face to the base; searchCriteria and
            // category stay null, so Update returns false and Category falls back to
            // ResolveCategory.
            this.relationType = relationType;
            _info = info;
        }

        /// <summary>
        /// Wraps the friend collection in a CollectionConverter so the base receives it as
        /// IEvaluation items; no search criteria are stored, so the friend set is fixed.
        /// </summary>
        public FaceInferredRelation(RelationType relationType, INominalFace seedNomFace, ICollection<INominalFace> friendNomFaces,
                                    SearchInfo info, int priority)
            : base(seedNomFace, new CollectionConverter<INominalFace, IEvaluation>(friendNomFaces), priority)
        {
            this.relationType = relationType;
            _info = info;
        }

        /// <summary>
        /// The only priority-taking form that stores search criteria, which makes Update able to
        /// re-run the search and refresh the friends.
        /// </summary>
        public FaceInferredRelation(RelationType relationType, INominalFace seedNomFace, ICollection<INominalFace> friendNomFaces,
            ISearchCriteria<INominalFace> searchCriteria, SearchInfo info, int priority)
            : base(seedNomFace, new CollectionConverter<INominalFace, IEvaluation>(friendNomFaces), priority)
        {
            this.relationType = relationType;
            this.searchCriteria = searchCriteria;
            _info = info;
        }

        /// <summary>
        /// A relation filed under the given category, at the default priority.
        /// </summary>
        public FaceInferredRelation(RelationType relationType, INominalFace seedNomFace, ICollection<INominalFace> friendNomFaces,
            ISearchCriteria<INominalFace> searchCriteria, SearchInfo info, RelationCategory category)
            : this(relationType, seedNomFace, friendNomFaces, searchCriteria, info, DefaultPriority)
        {
            // Set after the chained constructor runs; once non-null it overrides ResolveCategory
            // in the Category property.
            this.category = category;
        }

        /// <summary>
        /// The same as the category form above but without search criteria, so the relation cannot
        /// refresh its friends through Update.
        /// </summary>
        public FaceInferredRelation(RelationType relationType, INominalFace seedNomFace, ICollection<INominalFace> friendNomFaces,
            SearchInfo info, RelationCategory category)
            : this(relationType, seedNomFace, friendNomFaces, info, DefaultPriority)
        {
            this.category = category;
        }

        /// <summary>
        /// Builds a new scripter on every read from the relation type and the stored SearchInfo;
        /// nothing is cached, so callers get a fresh instance each time.
        /// </summary>
        public override IPowerSelectionScripter Scripter
        {
            get
            {
                return new FaceRelationScripter(this.relationType, this._info);
            }
        }

        /// <summary>
        /// Returns true only when the criteria exist and the search returns a collection; an empty
        /// but non-null result still replaces the friends, leaving none, and counts as updated.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            if (searchCriteria == null)
                return false;

            // The sync events go straight to the criteria, so the search decides what to report
            // through them.
            ICollection<INominalFace> collection = searchCriteria.ExecuteFind(syncEvents);

            if (collection == null)
                return false;

            // Replaces rather than merges: friends from before the update that the search no
            // longer finds are dropped.
            ReplaceFriends(collection);

            return true;
        }

        /// <summary>
        /// Maps the relation type to a localized display string; types without a case, such as
        /// Coincident and the offset kinds, keep the Object resource set first.
        /// </summary>
        public override String Name
        {
            get
            {
                //Default to "object", in case something is amiss
                string name = Resources.Object;

                // Aliases resolve here too, so a ConcentricHole relation shows the CoaxialHole
                // text.
                switch (relationType)
                {
                    case RelationType.CoaxialCylinder:
                        name = Resources.CoaxialCylinder;
                        break;
                    case RelationType.CoaxialHole:
                        name = Resources.CoaxialHole;
                        break;
                    case RelationType.CoaxialProtrusion:
                        name = Resources.CoaxialProtrusion;
                        break;
                    case RelationType.CoaxialSurfaces:
                        name = Resources.CoaxialSurfaces;
                        break;
                    case RelationType.EqualRadiusFillet:
                        name = Resources.EqualRadiusFillet;
                        break;
                    case RelationType.EqualOrSmallerRadiusFillet:
                        name = Resources.EqualOrSmallerRadiusFillets;
                        break;
                    case RelationType.RangeRadiusFillets:
                        name = Resources.RangeRadiusFillets;
                        break;
                    case RelationType.EqualOrSmallerRadiusHole:
                        name = Resources.EqualOrSmallerRadiusHoles;
                        break;
                    case RelationType.RecognizedPattern:
                        name = Resources.RecognizedPattern;
                        break;
                    case RelationType.EqualOrSmallerSizedChamfer:
                        name = Resources.EqualOrSmallerSizedChamfer;
                        break;
                    case RelationType.Enclosure:
                        name = Resources.Enclosure;
                        break;
                    case RelationType.EqualRadiusProtrusion:
                        name = Resources.EqualRadiusProtrusion;
                        break;
                    case RelationType.EqualRadiusCylinder:
                        name = Resources.EqualRadiusCylinder;
                        break;
                    case RelationType.SamePlane:
                        name = Resources.SamePlane;
                        break;
                    case RelationType.Protrusion:
                        name = Resources.Protrusion;
                        break;
                    case RelationType.Depression:
                        name = Resources.Depression;
                        break;
                    case RelationType.AdjacentThinFaces:
                        name = Resources.AdjacentThinFaces;
                        break;
                    case RelationType.AdjacentThinFacesSameOffset:
                        name = Resources.AdjacentThinFacesSameOffset;
                        break;
                    case RelationType.AllThinBaselineFaces:
                        name = Resources.AllThinBaselineFaces;
                        break;
                    case RelationType.PatternMember:
                        name = Resources.PatternMember;
                        break;
                    case RelationType.AllPatternMembers:
                        name = Resources.AllPatternMembers;
                        break;
                    case RelationType.InnerFaces:
                        name = Resources.InnerFaces;
                        break;
                    case RelationType.SameArea:
                        name = Resources.SameArea;
                        break;
                    case RelationType.FaceAreaWithinRange:
                        name = Resources.FaceAreaWithinRange;
                        break;
                    case RelationType.SameColor:
                        name = Resources.SameColor;
                        break;
                    // Both element-size kinds show an empty name rather than the Object fallback.
                    case RelationType.MeshFaceElementSize:
                    case RelationType.MeshFaceOptionsElementSize:
                        name = string.Empty;
                        break;
                    case RelationType.FacesWithMeshSizeControl:
                        name = Resources.AllFacesWithSizeControl;
                        break;
                    case RelationType.FacesWithMeshStyleControl:
                        name = Resources.AllFacesWithMappedMeshControl;
                        break;
                    case RelationType.FacesWithMeshBoundaryLayersControl:
                        name = Resources.AllFacesWithBoundaryLayersControl;
                        break;
                    case RelationType.FacesWithMatchControl:
                        name = Resources.FacesWithMatchControl;
                        break;
                    // The mesh-state kind also shows an empty name.
                    case RelationType.MeshFaceMeshState:
                        name = string.Empty;
                        break;
                    // VariableRadiusFillet takes the single-item resource here, as it does in
                    // SingleItemName and GroupName.
                    case RelationType.VariableRadiusFillet:
                        name = Resources.VariableRadiusFilletSingleItem;
                        break;
                    case RelationType.FilletChain:
                        name = Resources.FilletChains;
                        break;
                    case RelationType.FacesWithMeshOptions:
                        name = Resources.AllFacesWithElementSize;
                        break;
                    default:
                        break;
                }

                return name;
            }
        }

        /// <summary>
        /// An explicit category from a category constructor or factory wins; without one, the
        /// category derives from the relation type.
        /// </summary>
        public override RelationCategory Category
        {
            get
            {
                return this.category ?? ResolveCategory(this.relationType);
            }
        }

        /// <summary>
        /// Static so callers can find a type's category without a relation instance. Every member
        /// up to FacesWithMatchControl has a case. Only Coincident and the Coincident-offset kinds
        /// reach the default, which files them under CoaxialFaces; for example, Tangent (38)
        /// returns CoaxialFaces.
        /// </summary>
        public static RelationCategory ResolveCategory(RelationType relationType)
        {
            switch (relationType)
            {
                case RelationType.CoaxialHole:
                case RelationType.CoaxialProtrusion:
                case RelationType.CoaxialCylinder:
                case RelationType.CoaxialSurfaces:
                    return RelationCategory.CoaxialFaces;
                case RelationType.Protrusion:
                case RelationType.Depression:
                case RelationType.InnerFaces:
                case RelationType.Enclosure:
                    return RelationCategory.Features;
                case RelationType.EqualRadiusFillet:
                case RelationType.EqualOrSmallerRadiusFillet:
                case RelationType.RangeRadiusFillets:
                case RelationType.VariableRadiusFillet:
                case RelationType.FilletChain:
                case RelationType.EqualOrSmallerSizedChamfer:
                    return RelationCategory.Fillets;
                case RelationType.AdjacentThinFaces:
                case RelationType.AdjacentThinFacesSameOffset:
                case RelationType.AllThinBaselineFaces:
                case RelationType.SamePlane:
                    return RelationCategory.OffsetFaces;
                case RelationType.PatternMember:
                case RelationType.AllPatternMembers:
                case RelationType.RecognizedPattern:
                    return RelationCategory.Patterns;
                case RelationType.EqualRadiusCylinder:
                case RelationType.EqualRadiusProtrusion:
                case RelationType.SameArea:
                case RelationType.EqualOrSmallerRadiusHole:
                case RelationType.FaceAreaWithinRange:
                    return RelationCategory.SameSize;
                case RelationType.SameColor:
                    return RelationCategory.SameColor;
                // MeshFaceElementSize shares the size-control category, while
                // MeshFaceOptionsElementSize below is filed with FacesWithMeshOptions.
                case RelationType.MeshFaceElementSize:
                case RelationType.FacesWithMeshSizeControl:
                    return RelationCategory.FacesWithMeshSizeControl;
                case RelationType.FacesWithMeshStyleControl:
                    return RelationCategory.FacesWithMeshStyleControl;
                case RelationType.FacesWithMeshBoundaryLayersControl:
                    return RelationCategory.FacesWithMeshBoundaryLayersControl;
                case RelationType.FacesWithMatchControl:
                    return RelationCategory.FacesWithMatchControl;
                case RelationType.FacesWithMeshOptions:
                case RelationType.MeshFaceOptionsElementSize:
                    return RelationCategory.FacesWithMeshOptions;
                case RelationType.MeshFaceMeshState:
                    return RelationCategory.FacesMeshState;
                // Reached by Coincident and every kind defined as an offset from it.
                default:
                    return RelationCategory.CoaxialFaces;
            }
        }

        /// <summary>
        /// Picks the icon for the relation; every member up to FacesWithMatchControl has a case, so
        /// Unknown is returned only for Coincident and the offset kinds.
        /// </summary>
        public override ImageType ImageType
        {
            get
            {
                // Most feature, pattern, area, color and mesh kinds share the same-parent image;
                // only Enclosure and SamePlane get images of their own.
                switch (this.relationType)
                {
                    case RelationType.Enclosure:
                        return ImageType.PowerSelectionEnclosed;
                    case RelationType.Protrusion:
                    case RelationType.Depression:
                    case RelationType.InnerFaces:
                    case RelationType.FilletChain:
                    case RelationType.EqualOrSmallerSizedChamfer:
                    case RelationType.AdjacentThinFaces:
                    case RelationType.AdjacentThinFacesSameOffset:
                    case RelationType.AllThinBaselineFaces:
                    case RelationType.PatternMember:
                    case RelationType.AllPatternMembers:
                    case RelationType.RecognizedPattern:
                    case RelationType.SameArea:
                    case RelationType.FaceAreaWithinRange:
                    case RelationType.SameColor:
                    case RelationType.MeshFaceElementSize:
                    case RelationType.FacesWithMeshSizeControl:                    
                    case RelationType.FacesWithMeshStyleControl:
                    case RelationType.FacesWithMeshBoundaryLayersControl:
                    case RelationType.MeshFaceOptionsElementSize:
                    case RelationType.MeshFaceMeshState:
                    case RelationType.FacesWithMatchControl:
                    case RelationType.FacesWithMeshOptions:
                        return ImageType.PowerSelectionSameParent;
                    case RelationType.SamePlane:
                        return ImageType.PowerSelectionParallel;
                    // The coaxial image also covers the fillet radius kinds and the radius-based
                    // same-size kinds, which all relate faces by radius or axis.
                    case RelationType.CoaxialHole:
                    case RelationType.CoaxialProtrusion:
                    case RelationType.CoaxialCylinder:
                    case RelationType.CoaxialSurfaces:
                    case RelationType.EqualRadiusFillet:
                    case RelationType.EqualOrSmallerRadiusFillet:
                    case RelationType.RangeRadiusFillets:
                    case RelationType.VariableRadiusFillet:
                    case RelationType.EqualRadiusCylinder:
                    case RelationType.EqualRadiusProtrusion:
                    case RelationType.EqualOrSmallerRadiusHole:
                        return ImageType.PowerSelectionCoaxial;
                    default:
                        return ImageType.Unknown;
                }
            }
        }

        /// <summary>
        /// True for sixteen types, those whose friends can be offered as a group; GroupName still
        /// returns a name for the others, so callers should check this flag first.
        /// </summary>
        public override bool SupportsGroups
        {
            get
            {
                switch (this.relationType)
                {
                    // CoaxialSurfaces is absent here although the other three coaxial kinds are
                    // listed, so it never supports groups.
                    case RelationType.CoaxialHole:
                    case RelationType.CoaxialProtrusion:
                    case RelationType.CoaxialCylinder:
                    case RelationType.EqualRadiusFillet:
                    case RelationType.FilletChain:
                    case RelationType.SamePlane:
                    case RelationType.EqualRadiusCylinder:
                    case RelationType.EqualRadiusProtrusion:
                    case RelationType.MeshFaceElementSize:
                    case RelationType.FacesWithMeshSizeControl:
                    case RelationType.FacesWithMeshStyleControl:
                    case RelationType.FacesWithMeshBoundaryLayersControl:
                    case RelationType.FacesWithMeshOptions:
                    case RelationType.MeshFaceOptionsElementSize:
                    case RelationType.MeshFaceMeshState:
                    case RelationType.FacesWithMatchControl:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True for thirteen types: the four fillet radius kinds, EqualOrSmallerRadiusHole and all
        /// eight mesh kinds. EqualRadiusFillet and the mesh kinds appear in both this list and
        /// SupportsGroups.
        /// </summary>
        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.EqualRadiusFillet:
                    case RelationType.EqualOrSmallerRadiusFillet:
                    case RelationType.RangeRadiusFillets:
                    case RelationType.VariableRadiusFillet:
                    case RelationType.EqualOrSmallerRadiusHole:
                    case RelationType.MeshFaceElementSize:
                    case RelationType.FacesWithMeshSizeControl:
                    case RelationType.FacesWithMeshStyleControl:
                    case RelationType.FacesWithMeshBoundaryLayersControl:
                    case RelationType.FacesWithMatchControl:
                    case RelationType.MeshFaceOptionsElementSize:
                    case RelationType.FacesWithMeshOptions:
                    case RelationType.MeshFaceMeshState:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Text for a single-item expansion; unlike Name, several fillet and hole kinds use
        /// dedicated single-item resources, and Coincident and the offset kinds keep Object because
        /// there is no default case.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                string name = Resources.Object;
                switch (relationType)
                {
                    case RelationType.EqualRadiusFillet:
                        name = Resources.EqualRadiusFilletSingleItem;
                        break;
                    case RelationType.EqualOrSmallerRadiusFillet:
                        name = Resources.EqualOrSmallerRadiusFilletSingleItem;
                        break;
                    case RelationType.RangeRadiusFillets:
                        name = Resources.RangeRadiusFilletsSingleItem;
                        break;
                    case RelationType.VariableRadiusFillet:
                        name = Resources.VariableRadiusFilletSingleItem;
                        break;
                    case RelationType.EqualOrSmallerRadiusHole:
                        name = Resources.EqualOrSmallerRadiusHoleSingleItem;
                        break;
                    // The three mesh kinds without a name resource return empty strings here,
                    // matching Name and GroupName.
                    case RelationType.MeshFaceElementSize:
                        name = string.Empty;
                        break;
                    case RelationType.FacesWithMeshSizeControl:
                        name = Resources.FaceWithMeshSizeControl;
                        break;
                    case RelationType.FacesWithMeshStyleControl:
                        name = Resources.FaceWithMeshStyleControl;
                        break;
                    case RelationType.FacesWithMeshBoundaryLayersControl:
                        name = Resources.FaceWithMeshBoundaryLayersControl;
                        break;
                    // FacesWithMatchControl uses the same resource in Name, SingleItemName and
                    // GroupName.
                    case RelationType.FacesWithMatchControl:
                        name = Resources.FacesWithMatchControl;
                        break;
                    case RelationType.MeshFaceOptionsElementSize:
                        name = string.Empty;
                        break;
                    case RelationType.FacesWithMeshOptions:
                        name = Resources.FaceWithElementSize;
                        break;
                    case RelationType.MeshFaceMeshState:
                        name = string.Empty;
                        break;
                    case RelationType.CoaxialHole:
                        name = Resources.CoaxialHole;
                        break;
                    case RelationType.CoaxialProtrusion:
                        name = Resources.CoaxialProtrusion;
                        break;
                    case RelationType.CoaxialCylinder:
                        name = Resources.CoaxialCylinder;
                        break;
                    case RelationType.CoaxialSurfaces:
                        name = Resources.CoaxialSurfaces;
                        break;
                    case RelationType.Protrusion:
                        name = Resources.Protrusion;
                        break;
                    case RelationType.Depression:
                        name = Resources.Depression;
                        break;
                    case RelationType.InnerFaces:
                        name = Resources.InnerFaces;
                        break;
                    case RelationType.Enclosure:
                        name = Resources.Enclosure;
                        break;
                    case RelationType.FilletChain:
                        name = Resources.FilletChains;
                        break;
                    case RelationType.EqualOrSmallerSizedChamfer:
                        name = Resources.EqualOrSmallerSizedChamfer;
                        break;
                    case RelationType.AdjacentThinFaces:
                        name = Resources.AdjacentThinFaces;
                        break;
                    case RelationType.AdjacentThinFacesSameOffset:
                        name = Resources.AdjacentThinFacesSameOffset;
                        break;
                    case RelationType.AllThinBaselineFaces:
                        name = Resources.AllThinBaselineFaces;
                        break;
                    case RelationType.SamePlane:
                        name = Resources.SamePlane;
                        break;
                    case RelationType.PatternMember:
                        name = Resources.PatternMember;
                        break;
                    case RelationType.AllPatternMembers:
                        name = Resources.AllPatternMembers;
                        break;
                    case RelationType.RecognizedPattern:
                        name = Resources.RecognizedPattern;
                        break;
                    case RelationType.EqualRadiusCylinder:
                        name = Resources.EqualRadiusCylinder;
                        break;
                    case RelationType.EqualRadiusProtrusion:
                        name = Resources.EqualRadiusProtrusion;
                        break;
                    case RelationType.SameArea:
                        name = Resources.SameArea;
                        break;
                    case RelationType.FaceAreaWithinRange:
                        name = Resources.FaceAreaWithinRange;
                        break;
                    case RelationType.SameColor:
                        name = Resources.SameColor;
                        break;
                }

                return name;
            }
        }

        /// <summary>
        /// Ignores the evaluation passed in; only FacesWithMeshSizeControl, including its aliases
        /// MeshControl and MeshControlMember, gets a name, and every other type returns an empty
        /// string.
        /// </summary>
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            if (relationType == RelationType.FacesWithMeshSizeControl)
            {
                return Resources.FaceWithMeshSizeControl;
            }

            return String.Empty;
        }

        /// <summary>
        /// Group display text, pre-set to Object. Types with group resources, such as
        /// CoaxialHoleGroup, use them. The rest reuse the Name or single-item text, so a type
        /// outside SupportsGroups still yields a non-empty name.
        /// </summary>
        public override String GroupName
        {
            get
            {
                //Default to "object", in case something is amiss
                string name = Resources.Object;

                switch (relationType)
                {
                    case RelationType.CoaxialHole:
                        name = Resources.CoaxialHoleGroup;
                        break;
                    case RelationType.CoaxialProtrusion:
                        name = Resources.CoaxialProtrusionGroup;
                        break;
                    case RelationType.CoaxialCylinder:
                        name = Resources.CoaxialCylinderGroup;
                        break;
                    case RelationType.EqualRadiusFillet:
                        name = Resources.EqualRadiusFilletGroup;
                        break;
                    case RelationType.FilletChain:
                        name = Resources.FilletChainGroup;
                        break;
                    case RelationType.EqualRadiusCylinder:
                        name = Resources.EqualRadiusCylinderGroup;
                        break;
                    case RelationType.EqualRadiusProtrusion:
                        name = Resources.EqualRadiusProtrusionGroup;
                        break;
                    case RelationType.SamePlane:
                        name = Resources.SamePlaneGroup;
                        break;
                    case RelationType.FacesWithMeshStyleControl:
                        name = Resources.AllFacesWithMappedMeshControl;
                        break;
                    case RelationType.MeshFaceElementSize:
                        name = string.Empty;
                        break;
                    case RelationType.FacesWithMeshSizeControl:
                        name = Resources.AllFacesWithSizeControl;
                        break;
                    case RelationType.FacesWithMeshBoundaryLayersControl:
                        name = Resources.AllFacesWithBoundaryLayersControl;
                        break;
                    case RelationType.FacesWithMatchControl:
                        name = Resources.FacesWithMatchControl;
                        break;
                    case RelationType.MeshFaceOptionsElementSize:
                        name = string.Empty;
                        break;
                    case RelationType.FacesWithMeshOptions:
                        name = Resources.AllFacesWithElementSize;
                        break;
                    case RelationType.MeshFaceMeshState:
                        name = string.Empty;
                        break;
                    case RelationType.CoaxialSurfaces:
                        name = Resources.CoaxialSurfaces;
                        break;
                    case RelationType.Protrusion:
                        name = Resources.Protrusion;
                        break;
                    case RelationType.Depression:
                        name = Resources.Depression;
                        break;
                    case RelationType.InnerFaces:
                        name = Resources.InnerFaces;
                        break;
                    case RelationType.Enclosure:
                        name = Resources.Enclosure;
                        break;
                    // The three fillet kinds outside the group list fall back to their single-item
                    // resources.
                    case RelationType.EqualOrSmallerRadiusFillet:
                        name = Resources.EqualOrSmallerRadiusFilletSingleItem;
                        break;
                    case RelationType.RangeRadiusFillets:
                        name = Resources.RangeRadiusFilletsSingleItem;
                        break;
                    case RelationType.VariableRadiusFillet:
                        name = Resources.VariableRadiusFilletSingleItem;
                        break;
                    case RelationType.EqualOrSmallerSizedChamfer:
                        name = Resources.EqualOrSmallerSizedChamfer;
                        break;
                    case RelationType.AdjacentThinFaces:
                        name = Resources.AdjacentThinFaces;
                        break;
                    case RelationType.AdjacentThinFacesSameOffset:
                        name = Resources.AdjacentThinFacesSameOffset;
                        break;
                    case RelationType.AllThinBaselineFaces:
                        name = Resources.AllThinBaselineFaces;
                        break;
                    case RelationType.PatternMember:
                        name = Resources.PatternMember;
                        break;
                    case RelationType.AllPatternMembers:
                        name = Resources.AllPatternMembers;
                        break;
                    case RelationType.RecognizedPattern:
                        name = Resources.RecognizedPattern;
                        break;
                    case RelationType.SameArea:
                        name = Resources.SameArea;
                        break;
                    case RelationType.EqualOrSmallerRadiusHole:
                        name = Resources.EqualOrSmallerRadiusHoles;
                        break;
                    case RelationType.FaceAreaWithinRange:
                        name = Resources.FaceAreaWithinRange;
                        break;
                    case RelationType.SameColor:
                        name = Resources.SameColor;
                        break;
                    default:
                        break;
                }

                return name;
            }
        }

        /// <summary>
        /// Compares the exact runtime type first, so an instance of a subclass never matches a
        /// plain FaceInferredRelation. Once the types match, the cast cannot yield null, and only
        /// the relation type decides the result. Category, friends and search criteria are ignored,
        /// so two CoaxialHole relations on different faces count as the same type.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (GetType() != other.GetType())
                return false;

            FaceInferredRelation otherRelation = other as FaceInferredRelation;
            return relationType == otherRelation.relationType;
        }

        /// <summary>
        /// The mesh-state kind never selects its seed face; every other type defers to the base
        /// rule.
        /// </summary>
        public override bool SelectSeedItem
        {
            get
            {
                if(relationType == RelationType.MeshFaceMeshState)
                {
                    return false;
                }

                return base.SelectSeedItem;
            }
        }

        /// <summary>
        /// Builds a new list on every read from the INominalFace items Walk.Filter yields from
        /// Friends, so adding or removing items in the returned list leaves the relation's friends
        /// unchanged.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get
            {
                return new List<INominalFace>(Walk.Filter<INominalFace>(Friends));
            }
        }

        /// <summary>
        /// Exposes the stored type, which may have been given under any alias; reading it back
        /// returns the shared numeric value, so an alias such as Round compares equal to
        /// EqualRadiusFillet.
        /// </summary>
        public RelationType FaceRelationType
        {
            get
            {
                return this.relationType;
            }
        }

        /// <summary>
        /// Resolves both faces against the same body. A face that resolves to null contributes no
        /// parent body, yet the null nominal face is still passed to the constructor. When both
        /// faces share a parent, that body appears twice in the search list, since List does no
        /// de-duplication.
        /// </summary>
        public static FaceInferredRelation CreateRelation(INominalBody nomBody, RelationType type, IFace face, IFace otherFace, Int32 priority)
        {
            // Get the INominalFaces corresponding to the Faces.
            // Note that these are different Nominals will have been created on demand for each face.
            INominalFace nomFace = NominalHelper.GetNominalFace(nomBody, face);
            INominalFace otherNomFace = NominalHelper.GetNominalFace(nomBody, otherFace);
            List<INominalBody> nomBodies = new List<INominalBody>();
            if (nomFace != null)
                nomBodies.Add(nomFace.Parent);
            if (otherNomFace != null)
                nomBodies.Add(otherNomFace.Parent);
            // RecursiveAll together with the collected parent bodies sets the scope the scripter
            // later receives through SearchInfo.
            SearchInfo info = new SearchInfo(Traversal.RecursiveAll, nomBodies);
            return new FaceInferredRelation(type, nomFace, otherNomFace, info, priority);
        }

        /// <summary>
        /// Like the overload above, except the friend face is resolved against its own body, for
        /// relations whose faces lie on two different bodies.
        /// </summary>
        public static FaceInferredRelation CreateRelation(INominalBody nomBody, RelationType type, IFace face, INominalBody otherNomBody, IFace otherFace, Int32 priority)
        {
            // Get the INominalFaces corresponding to the Faces.
            // Note that these are different Nominals will have been created on demand for each face.
            INominalFace nomFace = NominalHelper.GetNominalFace(nomBody, face);
            INominalFace otherNomFace = NominalHelper.GetNominalFace(otherNomBody, otherFace);
            List<INominalBody> nomBodies = new List<INominalBody>();
            if (nomFace != null)
                nomBodies.Add(nomFace.Parent);
            if (otherNomFace != null)
                nomBodies.Add(otherNomFace.Parent);
            SearchInfo info = new SearchInfo(Traversal.RecursiveAll, nomBodies);
            return new FaceInferredRelation(type, nomFace, otherNomFace, info, priority);
        }

        /// <summary>
        /// Resolves every friend face against the seed's body and adds each friend's parent to the
        /// search bodies, one entry per friend. For example, three friends on one body add that
        /// body three times, plus once more for the seed.
        /// </summary>
        public static FaceInferredRelation CreateRelation(INominalBody nomBody, RelationType type, IFace face, ICollection<IFace> otherFaces, Int32 priority)
        {
            INominalFace nomFace = NominalHelper.GetNominalFace(nomBody, face);
            ICollection<INominalFace> otherNomFaces = NominalHelper.GetNominalFaces(nomBody, otherFaces);
            List<INominalBody> nomBodies = new List<INominalBody>();
            if (nomFace != null)
                nomBodies.Add(nomFace.Parent);
            foreach (INominalFace otherNomFace in otherNomFaces)
                nomBodies.Add(otherNomFace.Parent);
            SearchInfo info = new SearchInfo(Traversal.RecursiveAll, nomBodies);
            // Uses the collection constructor without search criteria, so the resulting relation
            // cannot refresh itself through Update.
            return new FaceInferredRelation(type, nomFace, otherNomFaces, info, priority);
        }

        /// <summary>
        /// As the form above, the relation filed under the given category at the default priority.
        /// </summary>
        public static FaceInferredRelation CreateRelation(INominalBody nomBody, RelationType type, IFace face, ICollection<IFace> otherFaces, RelationCategory category)
        {
            INominalFace nomFace = NominalHelper.GetNominalFace(nomBody, face);
            ICollection<INominalFace> otherNomFaces = NominalHelper.GetNominalFaces(nomBody, otherFaces);
            List<INominalBody> nomBodies = new List<INominalBody>();
            if (nomFace != null)
                nomBodies.Add(nomFace.Parent);
            foreach (INominalFace otherNomFace in otherNomFaces)
                nomBodies.Add(otherNomFace.Parent);
            SearchInfo info = new SearchInfo(Traversal.RecursiveAll, nomBodies);
            // Chains to the category constructor, which fixes the priority at DefaultPriority and
            // makes the given category override ResolveCategory.
            return new FaceInferredRelation(type, nomFace, otherNomFaces, info, category);
        }
    }
}
