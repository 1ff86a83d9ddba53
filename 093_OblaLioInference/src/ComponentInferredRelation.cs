using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// Inferred relation for creating a network of components linked by the relationship being an instance of the same source part as the seed component.
    /// This component becomes the dominant component if any other component in the collection contains a relation to a seed component which belongs to any other relationship (e.g. same face).
    /// </summary>
    internal class ComponentInferredRelation : BaseInferredRelation
    {
        #region Enums

        /// <summary>
        /// The instance to source part relation for the seed part.
        /// </summary>
        public enum RelationType
        {
            /// <summary>
            /// Friend components with instances of the same source part are detected.
            /// </summary>
            OtherInstances
        }

        #endregion

        #region Fields

        /// <summary>
        /// Only OtherInstances exists, but the field keeps the same structure as the other
        /// relations.
        /// </summary>
        private readonly RelationType relationType;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the ComponentInferredRelation.
        /// </summary>
        /// <param name="relationType">The relationship between the seed set of components.</param>
        /// <param name="seedComp">The seed IComponent.</param>
        /// <param name="friendComps">The friend IComponents.</param>
        /// <param name="priority">The priority of this relationship compared to other Inferred relationships.</param>
        public ComponentInferredRelation(
            RelationType relationType,
            IComponent seedComp,
            ICollection<IComponent> friendComps,
            int priority)
            : base(
                seedComp,
                new CollectionConverter<IComponent, IEvaluation>(friendComps),
                priority)
        {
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
                // Stays empty when the seed is not a component or its missing document path cannot
                // be found, so the name can be blank.
                string relationText = string.Empty;
                switch (relationType)
                {
                    case RelationType.OtherInstances:
                        IComponent component = Seed as IComponent;
                        if (component != null)
                        {
                            // A missing source occurrence means the part is not loaded; the name
                            // then uses the not-loaded label plus the file name of the missing
                            // document.
                            if (component.SourceOccurrence == null)
                            {
                                string path;
                                if (RelationSearch.TryGetMissingExternalDocumentPath(component, out path))
                                {
                                    // Only the file name is shown, not the full path, e.g. a path
                                    // ending in bracket.prt shows "(bracket.prt)".
                                    relationText = string.Format(Properties.Resources.ComponentInstancesWithName,
                                                                Component.NotLoadedComponentName +
                                                                " (" + System.IO.Path.GetFileName(path) + ")");
                                }
                            }
                            else
                            {
                                // For a loaded source, the instances are named after the source
                                // part.
                                relationText = string.Format(Properties.Resources.ComponentInstancesWithName, Part.GetPartName(component.SourceOccurrence));
                            }
                        }
                        break;
                    default:
                        relationText = string.Empty;
                        break;
                }
                return relationText;
            }
        }

        /// <summary>
        /// Gets the category to which this relationship belongs.
        /// </summary>
        public override RelationCategory Category
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.OtherInstances:
                        return RelationCategory.Components;
                    default:
                        // Unknown component relation types fall back to the CoaxialFaces category.
                        return RelationCategory.CoaxialFaces;
                }
            }
        }

        /// <summary>
        /// The Inference Engine image to show on the scripting balloon for this Relation.
        /// </summary>
        public override ImageType ImageType
        {
            get
            {
                switch (relationType)
                {
                    case RelationType.OtherInstances:
                        // Uses the same balloon image as the other instance-style relations.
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
                switch (relationType)
                {
                    case RelationType.OtherInstances:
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
                    case RelationType.OtherInstances:
                        return Properties.Resources.ComponentSingleItem;
                }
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
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            ComponentInferredRelation cir = other as ComponentInferredRelation;

            // With a single enum member this holds whenever the runtime types match.
            return this.relationType == cir.relationType;
        }

        #endregion
    }

}
