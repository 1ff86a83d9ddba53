using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Inference
{
    /// <summary>
    /// Inferred relation for creating a network of sketch curves linked by one or more of the set relationships.
    /// This could refer to curves with the same color as the seed, the same curve type as the seed, or the same size (equal to perimeter or length) as the seed.
    /// </summary>
    public class SketchCurveInferredRelation : BaseInferredRelation
    {
        #region Fields

        /// <summary>
        /// Fixed at construction; every name, category, image and single-item answer below is
        /// chosen from this value, so a relation never changes kind after it is built.
        /// </summary>
        private readonly RelationType relationType;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the SketchCurveInferredRelation.
        /// </summary>
        /// <param name="relationType">The relationship between the seed sketch curve and other curves.</param>
        /// <param name="seedSketchCurve">The seed.</param>
        /// <param name="foundSketchCurves">The curves which match the seed.</param>
        /// <param name="priority">The priority of this relationship compared to other Inferred relationships.</param>
        public SketchCurveInferredRelation(
            RelationType relationType,
            ISketchCurve seedSketchCurve,
            ICollection<ISketchCurve> foundSketchCurves,
            int priority) : base(
                seedSketchCurve,
                new CollectionConverter<ISketchCurve, IEvaluation>(foundSketchCurves),
                priority)
        {
            // The base class receives the found curves through a CollectionConverter typed as
            // IEvaluation, so only the relation type needs storing here.
            this.relationType = relationType;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overridden by subclass to constantly update their associations on a SearchInfo reevaluate.
        /// </summary>
        /// <param name="syncEvents">Information about changes.</param>
        /// <returns>Whether or not further updates are required.</returns>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            // Nothing to do, since there is no parameterization on these
            return false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the user-readable name for this kind of inferred relation.
        /// </summary>
        public override string Name
        {
            get
            {
                // An enum value outside the three known cases yields an empty name rather than
                // throwing, so callers must accept a blank label.
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return Properties.Resources.CategorySameColor;
                    case RelationType.SameCurveType:
                        return Properties.Resources.CategorySameCurveType;
                    case RelationType.SameSize:
                        return Properties.Resources.CategorySameSize;
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Resolves the category for a given relationship type.
        /// </summary>
        /// <param name="relationType">The type of relationship betwen the two objects.</param>
        /// <returns>The category to which the relationship belongs.</returns>
        public static RelationCategory ResolveCategory(RelationType relationType)
        {
            switch (relationType)
            {
                case RelationType.SameColor:
                    return RelationCategory.SameColor;
                case RelationType.SameCurveType:
                    return RelationCategory.SameCurveType;
                case RelationType.SameSize:
                    return RelationCategory.SameSize;
                default:
                    // Unknown relation types fall back to the SameColor category, so a new enum
                    // member added without a case here is silently grouped with colour matches.
                    return RelationCategory.SameColor;
            }
        }

        /// <summary>
        /// Gets the category to which this relationship belongs.
        /// </summary>
        public override RelationCategory Category
        {
            get { return ResolveCategory(relationType); }
        }

        /// <summary>
        /// Gets the relationship type between the dominant and other curves.
        /// </summary>
        public RelationType SketchCurveRelationType
        {
            get { return relationType; }
        }

        /// <summary>
        /// The Inference Engine image to show on the scripting balloon for this Relation.
        /// </summary>
        public override ImageType ImageType
        {
            get
            {
                // All three curve relation types share the same balloon image; Unknown is only
                // reached for a value outside the enum.
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return ImageType.PowerSelectionSameParent;
                    case RelationType.SameCurveType:
                        return ImageType.PowerSelectionSameParent;
                    case RelationType.SameSize:
                        return ImageType.PowerSelectionSameParent;
                }
                return ImageType.Unknown;
            }
        }

        /// <summary>
        /// True indicates the relationship can be segmented down to a single item.
        /// </summary>
        public override bool SupportsSingleItemExpansion
        {
            get
            {
                // Every defined curve relation can be split into single items; false is returned
                // only for an out-of-range enum value.
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return true;
                    case RelationType.SameCurveType:
                        return true;
                    case RelationType.SameSize:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return Properties.Resources.SketchCurveSingleItem;
                    case RelationType.SameCurveType:
                        return Properties.Resources.SketchCurveSingleItem;
                    case RelationType.SameSize:
                        return Properties.Resources.SketchCurveSingleItem;
                }
                // The generic object label is used only when the relation type matches none of the
                // defined curve cases.
                return Properties.Resources.Object;
            }
        }

        /// <summary>
        /// Sees if the relations match in type.
        /// </summary>
        /// <param name="other">
        /// The other relation.
        /// </param>
        /// <returns>
        /// True if the type matches.
        /// </returns>
        public override bool IsSameType(IInferredRelation other)
        {
            // Comparing runtime types first means a subclass instance never counts as the same
            // type, and it guarantees the cast below cannot yield null.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            SketchCurveInferredRelation nv = other as SketchCurveInferredRelation;

            // Two curve relations are the same type only when both the class and the stored
            // relation type agree, e.g. SameColor and SameSize are distinct.
            return this.relationType == nv.relationType;
        }
        #endregion
        
        /// <summary>
        /// Relationship between the seed curve and the other curves.
        /// </summary>
        public enum RelationType
        {
            /// <summary>
            /// The curves will have the same color.
            /// </summary>
            SameColor,
            /// <summary>
            /// The curves will have the same type e.g. line, arc, circle etc.
            /// </summary>
            SameCurveType,
            /// <summary>
            /// The curves will have the same length.
            /// </summary>
            SameSize,
        }

        /// <summary>
        /// Create a Sketch Curve Inferred Relation from a seed ISketchCurve and a collection of matching ISketchCurves.
        /// </summary>
        /// <param name="seedSketchCurve">The seed ISketchCurve.</param>
        /// <param name="type">The type of relationship between the elements.</param>
        /// <param name="siblingSketchCurves">The collection of ISketchCurves.</param>
        /// <param name="priority">The numerical priority of this inferred relation when compared to others.</param>
        /// <returns>A Sketch Curve Inferred Relation encapulating the relationship between the elements.</returns>
        public static SketchCurveInferredRelation CreateRelation(ISketchCurve seedSketchCurve, RelationType type, ICollection<ISketchCurve> siblingSketchCurves, int priority)
        {
            // Thin factory that keeps the argument order of the other CreateRelation helpers, with
            // the relation type second, while the constructor takes it first.
            SketchCurveInferredRelation relation = new SketchCurveInferredRelation(type, seedSketchCurve, siblingSketchCurves, priority);
            return relation;
        }

    }
}
