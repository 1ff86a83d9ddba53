/*
 * Relates midsurface bodies to a seed midsurface body by a relation kind from the nested enum,
 * which has only common thickness. CollectionConverter wraps the friend bodies so the base sees
 * them as evaluations. When the relation is built with search criteria, Update reruns them and
 * replaces the friends with what they find. Built without criteria, it never updates. Category,
 * image type, expansion support and the single-item name all come from the relation kind through
 * switches.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.Collections;


namespace OblaLio.Inference
{
    public class MidsurfaceBodyInferredRelation : BaseInferredRelation
    {
        readonly RelationType relationType;

        public MidsurfaceBodyInferredRelation(RelationType relationType, INominalMidsurfaceBody seedNomBody, ICollection<INominalMidsurfaceBody> friendNomBodies, int priority)
            : base(seedNomBody, new CollectionConverter<INominalMidsurfaceBody, IEvaluation>(friendNomBodies), priority)
        {
            this.relationType = relationType;
        }
        /// <summary>
        /// Null for relations built by the first constructor or by CreateRelation, which makes
        /// Update return false for them.
        /// </summary>
        readonly SearchCriteria<INominalBody> _searchCriteria;

        public MidsurfaceBodyInferredRelation(RelationType relationType, INominalMidsurfaceBody seedNomBody, ICollection<INominalMidsurfaceBody> friendNomBodies, SearchCriteria<INominalBody> searchCriteria, int priority)
            : base(seedNomBody, new CollectionConverter<INominalMidsurfaceBody, IEvaluation>(friendNomBodies), priority)
        {
            this.relationType = relationType;
            _searchCriteria = searchCriteria;
        }

        public override bool Update(RelationSyncEvents syncEvents)
        {
            if (_searchCriteria == null)
                return false;

            // The criteria search over nominal bodies, not midsurface bodies. A null result leaves
            // the friends unchanged and reports false.
            ICollection<INominalBody> newResults = _searchCriteria.ExecuteFind(syncEvents);

            if (newResults == null)
                return false;

            // Any non-null result, including an empty one, replaces the current friends, and true
            // is returned.
            ReplaceFriends(newResults);

            return true;
        }

        public override string Name
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.MidsurfaceBodyCommonThickness:
                        return string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        public override RelationCategory Category
        {
            get { return ResolveCategory(relationType); }
        }

        public RelationType MidsurfaceRelationType { get { return relationType; } }

        public enum RelationType
        {

            MidsurfaceBodyCommonThickness

        }
        /// <summary>
        /// Static, so a category can be resolved from a kind alone. Category uses it for the stored
        /// kind, which gives Bodies for common thickness.
        /// </summary>
        public static RelationCategory ResolveCategory(RelationType relationType)
        {
            if (relationType == RelationType.MidsurfaceBodyCommonThickness)
                return RelationCategory.Bodies;
            else
                return RelationCategory.CoaxialFaces;
        }

        public override ImageType ImageType
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.MidsurfaceBodyCommonThickness:
                        return ImageType.PowerSelectionSameParent;
                    default:
                        return ImageType.Unknown;
                }

            }
        }
        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.MidsurfaceBodyCommonThickness:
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
                switch (relationType)
                {
                    case RelationType.MidsurfaceBodyCommonThickness:
                        return Resources.BodySingleItem;
                    default://we should never be here
                        return Resources.Object;
                }
            }
        }


        /// <summary>
        /// Two relations count as the same only when their runtime types match and both carry the
        /// same relation kind. After the type check, the cast always yields the other relation.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType())
                return false;
            MidsurfaceBodyInferredRelation otherMidsurfaceRelation = other as MidsurfaceBodyInferredRelation;
            return this.relationType == otherMidsurfaceRelation.relationType;
        }

        /// <summary>
        /// Builds the relation without search criteria, so it never updates.
        /// </summary>
        public static MidsurfaceBodyInferredRelation CreateRelation(INominalMidsurfaceBody nomBody, RelationType type, ICollection<INominalMidsurfaceBody> othernomBodies, int priority)
        {
            return new MidsurfaceBodyInferredRelation(type, nomBody, othernomBodies, priority);
        }
    }
}
