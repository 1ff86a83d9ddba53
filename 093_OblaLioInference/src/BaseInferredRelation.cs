/*
 * Three inferred-relation classes, for bolts, block volumes and meshes, derive from
 * BaseInferredRelation. Each receives a seed item, the items found with it and a priority, and
 * passes them to the base, wrapping the found items in a CollectionConverter to the IEvaluation
 * type. Each keeps the RelationType given at construction, and every display property (name,
 * image, category, single-item expansion and single-item name) is a switch on that value. Only
 * MeshInferredRelation can refresh its found items in Update, and only when it was built with
 * search criteria. IsSameType and the static CreateRelation factories follow the same pattern in
 * all three classes.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// Bolt relation whose display text and category depend only on which RelationType it was built
    /// with, not on the bolts it holds.
    /// </summary>
    public class BoltInferredRelation : BaseInferredRelation
    {
        /// <summary>
        /// Chosen once in the constructor and read by every property switch below, so an instance
        /// never changes kind.
        /// </summary>
        readonly RelationType relationType;
        #region RelationType enum

        public enum RelationType
        {
            SameBolt,
            SameDiameter,
            SameLength,
            SameColor
        }
        #endregion
        #region Constructors

        /// <summary>
        /// The found bolts reach the base through a CollectionConverter from IBolt to IEvaluation,
        /// so the base works with the common evaluation type.
        /// </summary>
        public BoltInferredRelation(RelationType relationType, IBolt seedEval, ICollection<IBolt> foundBolts, int priority)
            : base(seedEval, new CollectionConverter<IBolt, IEvaluation>(foundBolts), priority)
        {
            this.relationType = relationType;
        }
        #endregion
        #region IInferredRelation methods
        /// <summary>
        /// Always answers false, so a bolt relation never refreshes its found bolts from the sync
        /// events.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            return false;
        }

        public override string Name
        {
            get
            {
                // Every bolt relation type has a name, an image and single-item expansion.
                switch (relationType)
                {
                    case RelationType.SameBolt:
                        return Properties.Resources.SameBolt;
                    case RelationType.SameDiameter:
                        return Properties.Resources.SameBoltDiameter;
                    case RelationType.SameLength:
                        // SameLength is the only case here answered by a fixed string rather than
                        // a Properties.Resources entry.
                        return "Bolts with the Same Length";
                    case RelationType.SameColor:
                        return Properties.Resources.SameColorBolts;
                }
                // Reached only for a value outside the four enum members, such as an integer cast
                // to RelationType.
                return string.Empty;
            }
        }
        #endregion

        #region Relation Name


        /// <summary>
        /// All four bolt relation types share one image; Unknown is returned only for a value
        /// outside the enum.
        /// </summary>
        public override ImageType ImageType
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameBolt:
                    case RelationType.SameDiameter:
                    case RelationType.SameLength:
                    case RelationType.SameColor:
                        return ImageType.PowerSelectionSameParent;
                }
                return ImageType.Unknown;
            }
        }
        #endregion

        /// <summary>
        /// SameColor bolt relations are filed under the SameColor category; every other value,
        /// including undefined ones, falls to Bolts.
        /// </summary>
        public override RelationCategory Category
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return RelationCategory.SameColor;
                }
                return RelationCategory.Bolts;
            }
        }

        /// <summary>
        /// True for every defined bolt relation type, false only for a value outside the enum.
        /// </summary>
        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameBolt:
                    case RelationType.SameDiameter:
                    case RelationType.SameLength:
                    case RelationType.SameColor:
                        return true;
                }
                return false;
            }
        }

        public override string SingleItemName
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameBolt:
                    case RelationType.SameDiameter:
                    case RelationType.SameLength:
                    case RelationType.SameColor:
                        return Properties.Resources.BoltSingleItem;
                }
                return Properties.Resources.Object;
            }
        }

        /// <summary>
        /// The exact runtime type check comes first, so the cast that follows cannot yield null.
        /// Two bolt relations with different seeds but the same RelationType count as the same
        /// type.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType()) return false;
            BoltInferredRelation that = other as BoltInferredRelation;
            return this.relationType == that.relationType;
        }

        /// <summary>
        /// Takes the seed before the relation type, the reverse of the constructor, and forwards
        /// both unchanged.
        /// </summary>
        public static BoltInferredRelation CreateRelation(IBolt seedEval, RelationType type, ICollection<IBolt> siblingBolts, int priority)
        {
            return new BoltInferredRelation(type, seedEval, siblingBolts, priority);
        }
    }

    /// <summary>
    /// Block volume relation with a single RelationType, so each switch below has one real case and
    /// a fallback for undefined values.
    /// </summary>
    public class BlockVolumeInferredRelation : BaseInferredRelation
    {
        readonly RelationType relationType;
        readonly SearchInfo searchInfo;
        #region RelationType enum

        public enum RelationType
        {
            BlockVolumeType
        }
        #endregion
        #region Constructors

        /// <summary>
        /// The searchInfo argument is stored alongside the relation type; found block volumes are
        /// wrapped for the base as in the bolt class.
        /// </summary>
        public BlockVolumeInferredRelation(RelationType relationType, IBlockVolume seedEval, ICollection<IBlockVolume> foundBlockVolumes, SearchInfo searchInfo, int priority)
            : base(seedEval, new CollectionConverter<IBlockVolume, IEvaluation>(foundBlockVolumes), priority)
        {
            this.relationType = relationType;
            this.searchInfo = searchInfo;
        }
        #endregion
        #region IInferredRelation methods
        /// <summary>
        /// Always false, so the found block volumes are never refreshed here.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            return false;
        }

        public override string Name
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.BlockVolumeType:
                        return "Block Volume Type";
                }
                return string.Empty;
            }
        }
        #endregion

        #region Relation Name


        public override ImageType ImageType
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.BlockVolumeType:
                        return ImageType.PowerSelectionSameParent;
                }
                return ImageType.Unknown;
            }
        }
        #endregion

        /// <summary>
        /// The one defined type maps to the BlockVolume category; only an undefined value reaches
        /// the SameColor fallback.
        /// </summary>
        public override RelationCategory Category
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.BlockVolumeType:
                        return RelationCategory.BlockVolume;
                }
                return RelationCategory.SameColor;
            }
        }

        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.BlockVolumeType:
                        return true;
                }
                return false;
            }
        }

        public override string SingleItemName
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.BlockVolumeType:
                        return "Block Volume";
                }
                return Properties.Resources.Object;
            }
        }

        /// <summary>
        /// Matches only another BlockVolumeInferredRelation with the same RelationType; the type
        /// check makes the cast non-null.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType()) return false;
            BlockVolumeInferredRelation that = other as BlockVolumeInferredRelation;
            return this.relationType == that.relationType;
        }

        /// <summary>
        /// Forwards to the constructor; the seed comes before the relation type here.
        /// </summary>
        public static BlockVolumeInferredRelation CreateRelation(IBlockVolume seedEval, RelationType type, ICollection<IBlockVolume> siblingBlockVolumes, SearchInfo searchInfo, int priority)
        {
            return new BlockVolumeInferredRelation(type, seedEval, siblingBlockVolumes, searchInfo, priority);
        }

        /// <summary>
        /// Overrides the base to answer false for block volume relations; the bolt and mesh classes
        /// here keep the base behaviour.
        /// </summary>
        public override bool SelectSeedItem
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Mesh relation that, unlike the other two classes, can rebuild its found meshes when it holds
    /// search criteria.
    /// </summary>
    public class MeshInferredRelation : BaseInferredRelation
    {
        readonly RelationType relationType;
        /// <summary>
        /// Null when the first constructor is used; Update depends on it being set.
        /// </summary>
        readonly ISearchCriteria<IMesh> searchCriteria;
        #region RelationType enum

        public enum RelationType
        {
            SameColor
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Leaves searchCriteria null, so relations built this way always answer false from Update.
        /// </summary>
        public MeshInferredRelation(RelationType relationType, IMesh seedMesh, ICollection<IMesh> friendMeshes, int priority)
            : base(seedMesh, new CollectionConverter<IMesh, IEvaluation>(friendMeshes), priority)
        {
            this.relationType = relationType;
        }

        /// <summary>
        /// The only constructor that stores search criteria and so makes Update able to refresh the
        /// found meshes.
        /// </summary>
        public MeshInferredRelation(RelationType relationType, IMesh seedNomBody, ICollection<IMesh> friendMeshes, ISearchCriteria<IMesh> searchCriteria, int priority)
            : base(seedNomBody, new CollectionConverter<IMesh, IEvaluation>(friendMeshes), priority)
        {
            this.relationType = relationType;
            this.searchCriteria = searchCriteria;
        }

        public RelationType MeshRelationType
        {
            get { return this.relationType; }
        }

        #endregion
        #region IInferredRelation methods
        /// <summary>
        /// Returns true only when criteria exist and their search returns a collection. In that
        /// case the found meshes are replaced with the new result; otherwise the current ones stay
        /// and false is returned.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            if (searchCriteria == null)
                return false;

            // The sync events are handed to the search, and a null result is taken as nothing to
            // replace.
            ICollection<IMesh> friends = searchCriteria.ExecuteFind(syncEvents);
            if (friends == null)
                return false;

            // Hands the new collection to the base's ReplaceFriends, after which Update reports
            // true.
            this.ReplaceFriends(friends);
            return true;
        }

        public override string Name
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return Properties.Resources.FacetedBodiesSameColor;
                }
                return string.Empty;
            }
        }
        #endregion

        #region Relation Name
        /// <summary>
        /// Static, so a category can be resolved from a RelationType without building a relation.
        /// Values other than SameColor fall to CoaxialFaces.
        /// </summary>
        public static RelationCategory ResolveCategory(RelationType type)
        {
            switch (type)
            {
                case RelationType.SameColor:
                    return RelationCategory.SameColor;
            }
            return RelationCategory.CoaxialFaces;
        }

        /// <summary>
        /// Delegates to ResolveCategory, so the instance and static answers always agree.
        /// </summary>
        public override RelationCategory Category
        {
            get { return ResolveCategory(relationType); }
        }

        public override ImageType ImageType
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return ImageType.PowerSelectionSameParent;
                }
                return ImageType.Unknown;
            }
        }
        #endregion

        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return true;
                }
                return false;
            }
        }

        public override string SingleItemName
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.SameColor:
                        return Properties.Resources.FacetedBodySingleItem;
                }
                return Properties.Resources.Object;
            }
        }

        /// <summary>
        /// Same rule as the other classes: exact runtime type first, then equal RelationType.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType()) return false;
            MeshInferredRelation that = other as MeshInferredRelation;
            return this.relationType == that.relationType;
        }

        /// <summary>
        /// Uses the constructor without search criteria, so relations made here never refresh in
        /// Update.
        /// </summary>
        public static MeshInferredRelation CreateRelation(IMesh mesh, MeshInferredRelation.RelationType type, ICollection<IMesh> otherMeshes, int priority)
        {
            return new MeshInferredRelation(type, mesh, otherMeshes, priority);
        }
    }
}
