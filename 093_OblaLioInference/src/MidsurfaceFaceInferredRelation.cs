/*
 * Defines face relations of two kinds, faces with a midsurface thickness and faces with none,
 * chosen by a nested RelationType enum that drives each label, image, grouping flag and category.
 * Relations are built from a seed face plus one or many friend faces, often through the
 * CreateRelation helpers, which resolve nominal faces from bodies with NominalHelper. Only a
 * relation given search criteria can refresh: Update reruns the search and replaces the friends
 * with what it finds.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Inference
{
    public class MidsurfaceFaceInferredRelation : BaseInferredRelation
    {
        /// <summary>
        /// Inside this class the name RelationType means this nested enum, hiding any outer type of
        /// the same name, so other relation kinds cannot be passed to these constructors.
        /// </summary>
        public enum RelationType { MidsurfaceFaceThickness, FacesWithNoMidSurfaceThickness }

        public MidsurfaceFaceInferredRelation(MidsurfaceFaceInferredRelation.RelationType relationType, INominalFace seedNomFace, INominalFace friendNomFace, int priority): base(seedNomFace, friendNomFace, priority)
        {
            this.relationType = relationType;
        }

         /// <summary>
         /// The collection is wrapped in a CollectionConverter so the base class receives it as
         /// IEvaluation items.
         /// </summary>
         public MidsurfaceFaceInferredRelation(MidsurfaceFaceInferredRelation.RelationType relationType, INominalFace seedNomFace, ICollection<INominalFace> friendNomFaces, int priority): base(seedNomFace, new CollectionConverter<INominalFace, IEvaluation>(friendNomFaces), priority)
        {
            this.relationType = relationType;
        }

        /// <summary>
        /// This is the only constructor that stores search criteria, and so the only way to get a
        /// relation whose Update can succeed.
        /// </summary>
        public MidsurfaceFaceInferredRelation(MidsurfaceFaceInferredRelation.RelationType relationType, INominalFace seedNomFace, ICollection<INominalFace> friendNomFaces, SearchCriteria<INominalFace> searchCriteria, int priority): base(seedNomFace, new CollectionConverter<INominalFace, IEvaluation>(friendNomFaces), priority)
        {
            this.relationType = relationType;
            this._searchCriteria = searchCriteria;
        }

        /// <summary>
        /// Returns false without changing the friends when no criteria were stored or ExecuteFind
        /// returns null; a non-null result, even an empty one, replaces the friends and returns
        /// true.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            if (this._searchCriteria == null)
            {
                return false;
            }

            ICollection<INominalFace> facesFound = this._searchCriteria.ExecuteFind(syncEvents);
            if (facesFound == null)
            {
                return false;
            }

            ReplaceFriends(facesFound);

            return true;
        }

        public override string Name
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.MidsurfaceFaceThickness:
                        return Resources.MidsurfaceFaceThicknessParameterized;
                    case RelationType.FacesWithNoMidSurfaceThickness:
                        return Resources.FacesWithNoMidSurfThickness;
                    default:
                        return string.Empty;
                }
            }
        }

        public override RelationCategory Category
        {
            get { return ResolveCategory(this.relationType); }
        }

        public RelationType MidsurfaceRelationType
        {
            get { return this.relationType; }
        }

        public static RelationCategory ResolveCategory(MidsurfaceFaceInferredRelation.RelationType relationType)
        {
            // Compares the enum's numeric order. Both defined values, 0 and 1, are at most
            // FacesWithNoMidSurfaceThickness and map to MidsurfaceFaceThickness; only a value cast
            // from a number above 1 maps to CoaxialFaces.
            return (relationType <= RelationType.FacesWithNoMidSurfaceThickness) ? RelationCategory.MidsurfaceFaceThickness : RelationCategory.CoaxialFaces;
        }

        /// <summary>
        /// Both kinds share the same image; an undefined value gives ImageType.Unknown.
        /// </summary>
        public override ImageType ImageType
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.MidsurfaceFaceThickness:
                    case RelationType.FacesWithNoMidSurfaceThickness:
                        return ImageType.PowerSelectionSameParent;
                    default:
                        return ImageType.Unknown;
                }
            }
        }

        /// <summary>
        /// True for both defined kinds and false only for a value outside the enum.
        /// </summary>
        public override bool SupportsGroups
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.MidsurfaceFaceThickness:
                    case RelationType.FacesWithNoMidSurfaceThickness:
                        return true;
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// Follows the same rule as SupportsGroups.
        /// </summary>
        public override bool SupportsSingleItemExpansion
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.MidsurfaceFaceThickness:
                    case RelationType.FacesWithNoMidSurfaceThickness:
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
                    case RelationType.MidsurfaceFaceThickness:
                        return Resources.MidsurfaceFaceSingleItem;
                    case RelationType.FacesWithNoMidSurfaceThickness:
                        return Resources.FaceWithNoMidSurfThicknessSingleItem;
                    default:
                        return Resources.Object;
                }
            }
        }

        /// <summary>
        /// For the no-thickness kind, the group heading is the same resource as its Name.
        /// </summary>
        public override string GroupName
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.MidsurfaceFaceThickness:
                        return Resources.MidsurfaceFaceGroup;
                    case RelationType.FacesWithNoMidSurfaceThickness:
                        return Resources.FacesWithNoMidSurfThickness;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass never matches, and then the same
        /// kind; other must not be null, because GetType is called on it first.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            MidsurfaceFaceInferredRelation midsurfaceFaceRel = other as MidsurfaceFaceInferredRelation;
            return this.relationType == midsurfaceFaceRel.relationType;
        }

        /// <summary>
        /// Reports false for the no-thickness kind and the base class's value otherwise.
        /// </summary>
        public override bool SelectSeedItem
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.FacesWithNoMidSurfaceThickness:
                        return false;
                    default:
                        return base.SelectSeedItem;
                }
            }
        }

        /// <summary>
        /// Builds a new list on each read from the friends that Walk.Filter yields as INominalFace,
        /// so adding to the returned list does not change the relation.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get { return new List<INominalFace>(Walk.Filter<INominalFace>(this.Friends)); }
        }
        /// <summary>
        /// Seed and friend faces are both resolved against the same body.
        /// </summary>
        public static MidsurfaceFaceInferredRelation CreateRelation(INominalBody nomBody, MidsurfaceFaceInferredRelation.RelationType type, IFace face, IFace otherFace, int priority)
        {
            INominalFace seedNomFace = NominalHelper.GetNominalFace(nomBody, face);
            INominalFace friendNomFace = NominalHelper.GetNominalFace(nomBody, otherFace);
            return new MidsurfaceFaceInferredRelation(type, seedNomFace, friendNomFace, priority);
        }

        /// <summary>
        /// Lets the friend face come from a different body than the seed.
        /// </summary>
        public static MidsurfaceFaceInferredRelation CreateRelation(INominalBody nomBody, MidsurfaceFaceInferredRelation.RelationType type, IFace face, INominalBody otherNomBody, IFace otherFace, int priority)
        {
            INominalFace seedNomFace = NominalHelper.GetNominalFace(nomBody, face);
            INominalFace friendNomFace = NominalHelper.GetNominalFace(otherNomBody, otherFace);
            return new MidsurfaceFaceInferredRelation(type, seedNomFace, friendNomFace, priority);
        }

        /// <summary>
        /// All friend faces are resolved against the seed's body; none of these helpers pass search
        /// criteria, so Update on their results returns false.
        /// </summary>
        public static MidsurfaceFaceInferredRelation CreateRelation(INominalBody nomBody, MidsurfaceFaceInferredRelation.RelationType type, IFace face, ICollection<IFace> otherFaces, int priority)
        {
            INominalFace seedNomFace = NominalHelper.GetNominalFace(nomBody, face);
            ICollection<INominalFace> friendNomFaces = NominalHelper.GetNominalFaces(nomBody, otherFaces);
            return new MidsurfaceFaceInferredRelation(type, seedNomFace, friendNomFaces, priority);
        }

        private readonly MidsurfaceFaceInferredRelation.RelationType relationType;
        /// <summary>
        /// Null for relations built without criteria, which makes Update return false.
        /// </summary>
        private readonly SearchCriteria<INominalFace> _searchCriteria;
    }
}
