/*
 * Wraps a relation category filter that holds either a RelationCategory or a
 * LegacyRelationCategory, and answers whether a requested category matches it. New categories
 * match by bit containment. Legacy categories match by equality, and a wrapped All value acts as a
 * wildcard. The three-argument Applies chooses between these rules through
 * LegacyBehavior.IsCurrent(1.232). The static helpers list every enum value together with its
 * display name from Properties.Resources, sorted with All first and the rest ordered by name
 * through StringLogicalComparer.
 */
namespace OblaLio.Inference {
    using OblaLio.Collections;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class RelationCategoryWrapper {
        /// <summary>
        /// Each public constructor sets only one of these two fields, and the other keeps its enum
        /// default. For example, a wrapper built from a LegacyRelationCategory has relationCategory
        /// equal to 0, so Applies(RelationCategory) is true for it only when matchCategory is 0.
        /// </summary>
        private readonly LegacyRelationCategory legacyRelationCategory;
        private readonly RelationCategory relationCategory;

        public RelationCategoryWrapper(LegacyRelationCategory legacyRelationCategory) {
            this.legacyRelationCategory = legacyRelationCategory;
        }

        public RelationCategoryWrapper(RelationCategory relationCategory) {
            this.relationCategory = relationCategory;
        }

        /// <summary>
        /// Private, and used only to build the static All wrapper, which is the one instance with
        /// both fields set.
        /// </summary>
        private RelationCategoryWrapper(RelationCategory relationCategory, LegacyRelationCategory legacyRelationCategory) {
            this.relationCategory = relationCategory;
            this.legacyRelationCategory = legacyRelationCategory;
        }

        public bool Applies(RelationCategory matchCategory) {
            // True when every bit of matchCategory is also set in the wrapped value. Worked
            // example: match 0b0110 with wrapped 0b1110 gives 0b0110 == match, so true; with
            // wrapped 0b0100 the AND gives 0b0100, not equal, so false.
            return ((matchCategory & this.relationCategory) == matchCategory);
        }

        public bool Applies(LegacyRelationCategory matchCategory) {
            // The wildcard works only on the wrapped side: a wrapper holding All matches anything,
            // but passing All as matchCategory to a specific wrapper is false unless the two are
            // equal.
            return ((this.legacyRelationCategory == LegacyRelationCategory.All) || (matchCategory == this.legacyRelationCategory));
        }

        public bool Applies(RelationCategory matchCategory, LegacyRelationCategory legacyMatchCategory) {
            // Decides per call which field is consulted, so a wrapper built with only one category
            // gives different answers depending on what IsCurrent(1.232) returns.
            if (LegacyBehavior.IsCurrent(1.232)) {
                return ((matchCategory & this.relationCategory) == matchCategory);
            }
            return ((this.legacyRelationCategory == LegacyRelationCategory.All) || (legacyMatchCategory == this.legacyRelationCategory));
        }

        public bool StrictlyApplies(LegacyRelationCategory legacyMatchCategory) {
            // Unlike Applies, there is no wildcard here, so a wrapper holding All strictly applies
            // only to All itself.
            return (legacyMatchCategory == this.legacyRelationCategory);
        }

        public bool IsFaceRelated() {
            // Each test is the bitwise containment check above, so a wrapper that combines flags
            // is face related if any single listed category is fully contained. Categories such as
            // Edges, Bodies, Components, Beams and Bolts are not among the ones checked.
            return (this.Applies(RelationCategory.CoaxialFaces) || this.Applies(RelationCategory.SameSize) || this.Applies(RelationCategory.SameColor) || this.Applies(RelationCategory.Features) || this.Applies(RelationCategory.Fillets) || this.Applies(RelationCategory.OffsetFaces) || this.Applies(RelationCategory.Patterns) || this.Applies(RelationCategory.MidsurfaceFaceThickness) || this.Applies(RelationCategory.FacesWithMeshSizeControl) || this.Applies(RelationCategory.EdgesWithMeshControl) || this.Applies(RelationCategory.BodiesWithMeshControl) || this.Applies(RelationCategory.FacesWithMeshStyleControl) || this.Applies(RelationCategory.FacesWithMeshBoundaryLayersControl) || this.Applies(RelationCategory.BodiesWithMeshOptions) || this.Applies(RelationCategory.FacesWithMeshOptions) || this.Applies(RelationCategory.FacesMeshState) || this.Applies(RelationCategory.FacesWithMatchControl));
        }

        public LegacyRelationCategory LegacyRelationCategory {
            get { return this.legacyRelationCategory; }
        }

        /// <summary>
        /// Builds a new list on every call. Items are ordered by the comparer below, not by enum
        /// value, so the order follows the resource strings.
        /// </summary>
        public static ICollection<Pair<RelationCategory, string>> GetCategoryItems() {
            List<Pair<RelationCategory, string>> list = new List<Pair<RelationCategory, string>>();
            // Enum.GetValues yields the declared values of RelationCategory. Any value with no
            // case in GetCategoryNameFromType is still listed, paired with an empty name.
            RelationCategory[] items = (RelationCategory[]) Enum.GetValues(typeof(RelationCategory));
            Array.Sort(items, new RelationCategoryComparer());
            foreach (RelationCategory category in items) {
                list.Add(new Pair<RelationCategory, string>(category, GetCategoryNameFromType(category)));
            }
            return list;
        }

        public static ICollection<Pair<LegacyRelationCategory, string>> GetLegacyCategoryItems() {
            List<Pair<LegacyRelationCategory, string>> list = new List<Pair<LegacyRelationCategory, string>>();
            LegacyRelationCategory[] items = (LegacyRelationCategory[])Enum.GetValues(typeof(LegacyRelationCategory));
            Array.Sort(items, new LegacyRelationCategoryComparer());
            foreach (LegacyRelationCategory category in items) {
                list.Add(new Pair<LegacyRelationCategory, string>(category, GetLegacyCategoryNameFromType(category)));
            }
            return list;
        }

        /// <summary>
        /// Lookup from legacy value to display resource. Values without a case fall through to
        /// string.Empty, and that empty name also becomes their sort key in
        /// LegacyRelationCategoryComparer.
        /// </summary>
        private static string GetLegacyCategoryNameFromType(LegacyRelationCategory type) {
            switch (type) {
                case LegacyRelationCategory.All:
                    return Properties.Resources.AllTypes;

                case LegacyRelationCategory.CoaxialCylinder:
                    return Properties.Resources.CoaxialCylinder;

                case LegacyRelationCategory.CoaxialHole:
                    return Properties.Resources.CoaxialHole;

                case LegacyRelationCategory.CoaxialProtrusion:
                    return Properties.Resources.CoaxialProtrusion;

                case LegacyRelationCategory.CoaxialSurfaces:
                    return Properties.Resources.CoaxialSurfaces;

                case LegacyRelationCategory.EqualRadiusFillet:
                    return Properties.Resources.EqualRadiusFillet;

                case LegacyRelationCategory.EqualOrSmallerRadiusFillet:
                    return Properties.Resources.EqualOrSmallerRadiusFillets;

                case LegacyRelationCategory.RecognizedPattern:
                    return Properties.Resources.RecognizedPattern;

                case LegacyRelationCategory.EqualOrSmallerSizedChamfer:
                    return Properties.Resources.EqualOrSmallerSizedChamfer;

                case LegacyRelationCategory.Enclosure:
                    return Properties.Resources.Enclosure;

                case LegacyRelationCategory.EqualRadiusHole:
                    return Properties.Resources.EqualRadiusHole;

                case LegacyRelationCategory.EqualRadiusProtrusion:
                    return Properties.Resources.EqualRadiusProtrusion;

                case LegacyRelationCategory.EqualRadiusCylinder:
                    return Properties.Resources.EqualRadiusCylinder;

                case LegacyRelationCategory.SamePlane:
                    return Properties.Resources.SamePlane;

                case LegacyRelationCategory.Protrusion:
                    return Properties.Resources.Protrusion;

                case LegacyRelationCategory.Depression:
                    return Properties.Resources.Depression;

                case LegacyRelationCategory.AdjacentThinFaces:
                    return Properties.Resources.AdjacentThinFaces;

                case LegacyRelationCategory.AdjacentThinFacesSameOffset:
                    return Properties.Resources.AdjacentThinFacesSameOffset;

                case LegacyRelationCategory.AllThinBaselineFaces:
                    return Properties.Resources.AllThinBaselineFaces;

                case LegacyRelationCategory.PatternMember:
                    return Properties.Resources.PatternMember;

                case LegacyRelationCategory.AllPatternMembers:
                    return Properties.Resources.AllPatternMembers;

                case LegacyRelationCategory.SurfaceEdgeLoops:
                    return Properties.Resources.SurfaceEdgeLoops;

                case LegacyRelationCategory.InnerFaces:
                    return Properties.Resources.InnerFaces;

                case LegacyRelationCategory.SameLengthEdges:
                    return Properties.Resources.SameLengthEdges;

                case LegacyRelationCategory.SheetMetalSharpEdges:
                    return Properties.Resources.SheetMetalSharpEdges;
            }
            return string.Empty;
        }

        /// <summary>
        /// Public counterpart of the legacy lookup. It is also the sort key for
        /// RelationCategoryComparer, so changing a resource string changes the order of
        /// GetCategoryItems.
        /// </summary>
        public static string GetCategoryNameFromType(RelationCategory type) {
            switch (type) {
                case RelationCategory.All:
                    return Properties.Resources.CategoryAll;

                case RelationCategory.Fillets:
                    return Properties.Resources.CategoryFillets;

                case RelationCategory.OffsetFaces:
                    return Properties.Resources.CategoryOffsetFaces;

                case RelationCategory.SameSize:
                    return Properties.Resources.CategorySameSize;

                case RelationCategory.CoaxialFaces:
                    return Properties.Resources.CategoryCoaxialFaces;

                case RelationCategory.Patterns:
                    return Properties.Resources.CategoryPatterns;

                case RelationCategory.SameColor:
                    return Properties.Resources.CategorySameColor;

                case RelationCategory.Edges:
                    return Properties.Resources.CategoryEdges;

                case RelationCategory.Features:
                    return Properties.Resources.CategoryFeatures;

                case RelationCategory.Bodies:
                    return Properties.Resources.CategoryBodies;

                case RelationCategory.Components:
                    return Properties.Resources.CategoryComponents;

                case RelationCategory.SameCurveType:
                    return Properties.Resources.CategorySameCurveType;

                case RelationCategory.SameHoleDimensions:
                    return Properties.Resources.CategorySameHoleDimensions;

                case RelationCategory.SheetMetal:
                    return Properties.Resources.CategorySheetMetal;

                case RelationCategory.MidsurfaceFaceThickness:
                    return Properties.Resources.CategoryMidsurfaceFaceThickness;

                case RelationCategory.EdgesWithMeshControl:
                    return Properties.Resources.CategoryEdgesWithMeshControl;

                case RelationCategory.FacesWithMeshSizeControl:
                    return Properties.Resources.FacesWithMeshSizeControl;

                case RelationCategory.BodiesWithMeshControl:
                    return Properties.Resources.CategoryBodiesWithMeshControl;

                case RelationCategory.Beams:
                    return Properties.Resources.BeamsCategory;

                case RelationCategory.FacesWithMeshStyleControl:
                    return Properties.Resources.FacesWithMeshStyleControl;

                case RelationCategory.FacesWithMeshBoundaryLayersControl:
                    return Properties.Resources.FacesWithMeshBoundaryLayersControl;

                case RelationCategory.FacesWithMatchControl:
                    return Properties.Resources.FacesWithMatchControl;

                case RelationCategory.BodiesMeshState:
                    return Properties.Resources.BodiesMeshState;

                case RelationCategory.SuppressedItems:
                    return Properties.Resources.CategorySuppressItems;

                case RelationCategory.BodiesWithMeshOptions:
                    return Properties.Resources.CategoryBodiesWithMeshOptions;

                case RelationCategory.FacesWithMeshOptions:
                    return Properties.Resources.CategoryFacesWithMeshOptions;

                case RelationCategory.SweepableBodies:
                    return Properties.Resources.CategorySweepableBodies;

                case RelationCategory.FacesMeshState:
                    return Properties.Resources.FacesMeshState;

                case RelationCategory.BlockVolume:
                    return Properties.Resources.BlockVolume;

                case RelationCategory.Bolts:
                    return Properties.Resources.BoltsCategory;
            }
            // Reached by any value not listed above, including combined flag values, which have no
            // case of their own.
            return string.Empty;
        }

        /// <summary>
        /// Because legacyRelationCategory is All, both legacy Applies overloads always return true
        /// for this instance. Applies(RelationCategory) is true for any match whose bits are all
        /// inside RelationCategory.All.
        /// </summary>
        public static RelationCategoryWrapper All = new RelationCategoryWrapper(RelationCategory.All, LegacyRelationCategory.All);

        private class LegacyRelationCategoryComparer : IComparer<LegacyRelationCategory>, IComparer {
            /// <summary>
            /// Handles All before comparing names so that All sorts first even if its resource name
            /// would sort later. Example: Compare(X, All) returns 1, placing X after All, and
            /// Compare(All, All) returns 0, keeping the ordering consistent for Array.Sort.
            /// </summary>
            public int Compare(LegacyRelationCategory typeA, LegacyRelationCategory typeB) {
                if ((typeA == LegacyRelationCategory.All) && (typeB == LegacyRelationCategory.All)) {
                    return 0;
                }
                if (typeB == LegacyRelationCategory.All) {
                    return 1;
                }
                if (typeA == LegacyRelationCategory.All) {
                    return -1;
                }
                return StringLogicalComparer.Compare(GetLegacyCategoryNameFromType(typeA), GetLegacyCategoryNameFromType(typeB));
            }

            /// <summary>
            /// Non-generic overload for the IComparer interface; unboxing an object that is not a
            /// LegacyRelationCategory throws InvalidCastException.
            /// </summary>
            public int Compare(object typeA, object typeB) {
                return this.Compare((LegacyRelationCategory) typeA, (LegacyRelationCategory) typeB);
            }
        }

        private class RelationCategoryComparer : IComparer<RelationCategory>, IComparer {
            /// <summary>
            /// Same rule as the legacy comparer: All comes first, and the remaining values are
            /// ordered by the names from GetCategoryNameFromType.
            /// </summary>
            public int Compare(RelationCategory typeA, RelationCategory typeB) {
                if ((typeA == RelationCategory.All) && (typeB == RelationCategory.All)) {
                    return 0;
                }
                if (typeB == RelationCategory.All) {
                    return 1;
                }
                if (typeA == RelationCategory.All) {
                    return -1;
                }
                return StringLogicalComparer.Compare(GetCategoryNameFromType(typeA), GetCategoryNameFromType(typeB));
            }

            public int Compare(object typeA, object typeB) {
                return this.Compare((RelationCategory) typeA, (RelationCategory) typeB);
            }
        }
    }
}
