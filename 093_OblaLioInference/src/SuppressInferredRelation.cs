/*
 * Defines relations that gather suppressed items, either all of them or only those of the seed's
 * type. The kind is held in a nested RelationType enum that picks the name and the category. The
 * items are passed in at construction, and Update returns false without touching them. Both kinds
 * share one image, one singular label and single-item expansion.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.Inference;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    public class SuppressInferredRelation : BaseInferredRelation
    {
        /// <summary>
        /// Within this class, RelationType means this nested enum, not any outer type of the same
        /// name.
        /// </summary>
        public enum RelationType { AllSuppressed, AllSuppressedOfSameType }

        public SuppressInferredRelation(SuppressInferredRelation.RelationType relationType, IEvaluation seedSuppressableObject, ICollection<IEvaluation> foundSuppressableObjects, int priority)
          : base(seedSuppressableObject, foundSuppressableObjects, priority)
        {
            this.relationType = relationType;
        }
       
        /// <summary>
        /// Always returns false, so callers get no refreshed item list from this relation.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            return false;
        }


        public override string Name
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.AllSuppressed:
                        return Resources.SuppressedItemsAll;
                    case RelationType.AllSuppressedOfSameType:
                        return Resources.SuppressItemsSameType;
                    default:
                        // An undefined kind gets an empty name, while SingleItemName falls back to
                        // Resources.Object.
                        return string.Empty;
                }
            }
        }

        public static RelationCategory ResolveCategory(SuppressInferredRelation.RelationType relationType)
        {
            // Both defined values, 0 and 1, are at most AllSuppressedOfSameType and map to
            // SuppressedItems; only a number above 1 cast to the enum maps to SameColor.
            return (relationType <= RelationType.AllSuppressedOfSameType) ? RelationCategory.SuppressedItems : RelationCategory.SameColor;

        }
        public override RelationCategory Category
        {
            get { return ResolveCategory(this.relationType); }
        }

        public override ImageType ImageType
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.AllSuppressed:
                        return ImageType.PowerSelectionSuppressedItem;
                    case RelationType.AllSuppressedOfSameType:
                        return ImageType.PowerSelectionSuppressedItem;
                    default:
                        return ImageType.Unknown;
                }
            }
        }

        /// <summary>
        /// False only for a value outside the two defined kinds.
        /// </summary>
        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.AllSuppressed:
                        return true;
                    case RelationType.AllSuppressedOfSameType:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public override string SingleItemName
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.AllSuppressed:
                    case RelationType.AllSuppressedOfSameType:
                        return Resources.SuppressItemSingular;
                    default:
                        return Resources.Object;
                }
            }
        }

        /// <summary>
        /// Matches only the exact same runtime type and kind; other must not be null, since GetType
        /// is called on it.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType())
            {
                return false;
            }
            SuppressInferredRelation suppressedItemRel = other as SuppressInferredRelation;
            return this.relationType == suppressedItemRel.relationType;
        }


        /// <summary>
        /// Takes the seed first and the kind second, the reverse of the constructor's order, and
        /// forwards them unchanged.
        /// </summary>
        public static SuppressInferredRelation CreateRelation(IEvaluation seedSuppressableObject, RelationType type, ICollection<IEvaluation> suppressableFriends, int priority)
       {
            return new SuppressInferredRelation(type, seedSuppressableObject, suppressableFriends, priority);
        }

        private readonly SuppressInferredRelation.RelationType relationType;
    }
}
