using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// Inferred relation for creating a network of holes linked by one or more of the set relationships.
    /// This could either refer to holes with the same parameters (such as radius and depth for a circular hole) 
    /// or holes that are in patterns. It won't include subtracted cut holes.
    /// </summary>
    public class HoleInferredRelation : BaseInferredRelation
    {
        #region Enums

        /// <summary>
        /// Inference relationship indicators available to be filtered between Holes
        /// </summary>
        public enum RelationType
        {
            /// <summary>
            /// These holes will all have the same parameters (such as depth and diameter for circular holes, width, height for pilot holes, etc)
            /// </summary>
            SameHoleDimensions,
            /// <summary>
            /// These holes will all be part of a pattern (such as a linear pattern or a circular pattern)
            /// </summary>
            PatternMember
        }

        #endregion

        #region Fields

        /// <summary>
        /// Decides between a dimension match and a pattern match for every display property.
        /// </summary>
        private readonly RelationType relationType;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the HoleInferredRelation.
        /// </summary>
        /// <param name="relationType">The type of members that should be in this relationship.</param>
        /// <param name="seedHole">The seed.</param>
        /// <param name="foundHoles">The holes which match the seed under any of the InferenceHoleRelationshipFilter Members.</param>
        /// <param name="priority">The priority of this relationship compared to other Inferred relationships.</param>
        public HoleInferredRelation(
            RelationType relationType,
            INominalHole seedHole,
            ICollection<INominalHole> foundHoles,
            int priority)
            : base(
                seedHole,
                new CollectionConverter<INominalHole, IEvaluation>(foundHoles),
                priority)
        {
            // The found holes reach the base class through an IEvaluation converter, so only the
            // type is kept here.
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
                // PatternMember uses the all-pattern-members wording rather than a category-style
                // name; unknown values give an empty string.
                switch (relationType)
                {
                    case RelationType.SameHoleDimensions:
                        return Properties.Resources.CategorySameHoleDimensions;
                    case RelationType.PatternMember:
                        return Properties.Resources.AllPatternMembers;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Resolves the category for a given relationship type.
        /// </summary>
        /// <param name="relationType">The type of relationship between holes.</param>
        /// <returns>The category to which they belong.</returns>
        public static RelationCategory ResolveCategory(RelationType relationType)
        {
            switch (relationType)
            {
                case RelationType.SameHoleDimensions:
                    return RelationCategory.SameHoleDimensions;
                case RelationType.PatternMember:
                    // Pattern members are grouped under the shared Patterns category, not a
                    // hole-specific one.
                    return RelationCategory.Patterns;
                default:
                    // Unknown hole relation types fall back to the SameColor category, the same
                    // default the curve relation uses.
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
        /// The type of relation between the dominant hole and friend holes.
        /// </summary>
        public RelationType HoleRelationType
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
                // Both hole relation types use the same balloon image.
                switch (relationType)
                {
                    case RelationType.SameHoleDimensions:
                    case RelationType.PatternMember:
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
                // Both hole relation types can be expanded down to one hole.
                switch (relationType)
                {
                    case RelationType.SameHoleDimensions:
                    case RelationType.PatternMember:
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
                    case RelationType.SameHoleDimensions:
                    case RelationType.PatternMember:
                        return Properties.Resources.HoleSingleItem;
                }
                // The generic object label appears only for a value outside the defined hole
                // types.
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
            // An exact runtime type match is required first, which also makes the cast below
            // non-null.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            var hr = other as HoleInferredRelation;

            // Dimension and pattern relations on holes are treated as different types.
            return this.relationType == hr.relationType;
        }

        #endregion

        /// <summary>
        /// Create a Hole Inferred Relation from a seed INominalHole and a collection of sibling INominalHoles.
        /// </summary>
        /// <param name="seedHole">The seed INominalHole</param>
        /// <param name="type">The type of relation (same dimensions or pattern member)</param>
        /// <param name="siblingHoles">The collection of sibling INominalHoles.</param>
        /// <param name="priority">The numerical priority of this inferred relation when compared to others.</param>
        /// <returns>A Hole Inferred Relation encapulating the relationship between the seed and the siblings.</returns>
        public static HoleInferredRelation CreateRelation(INominalHole seedHole, HoleInferredRelation.RelationType type, ICollection<INominalHole> siblingHoles, int priority)
        {
            // Factory with the relation type second, mirroring the curve relation helper.
            HoleInferredRelation relation = new HoleInferredRelation(type, seedHole, siblingHoles, priority);
            return relation;
        }
    }

    
}
