using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalFormInferredRelation 
    /// </summary>
    class SheetMetalFormInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalForm>
    {
        #region Fields
        /// <summary>
        /// Selects which resource name is shown; the base class receives only the seed and found
        /// forms.
        /// </summary>
        private readonly RelationType relationType;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalFormInferredRelation.
        /// </summary>
        /// <param name="relationType">The type of relationship between the existing object and the new ones</param>
        /// <param name="seedSheetMetalForm">The seed ISheetMetalForm</param>
        /// <param name="foundSheetMetalForms">The list of found ISheetMetalForms.</param>
        public SheetMetalFormInferredRelation(
            RelationType relationType,
            ISheetMetalForm seedSheetMetalForm,
            ICollection<ISheetMetalForm> foundSheetMetalForms)
            : base(
                seedSheetMetalForm,
                foundSheetMetalForms)
        {
            this.relationType = relationType;
        }
        #endregion

        /// <summary>
        /// Gets the user-readable name for this kind of inferred relation.
        /// </summary>
        public override string Name
        {
            get
            {
                // Any value other than the two defined types gives an empty name rather than an
                // exception.
                switch (relationType)
                {
                    case RelationType.SameParameters:
                        return Properties.Resources.SameSheetMetalFormDimensions;
                    case RelationType.SameGeometry:
                        return Properties.Resources.SameSheetMetalFormGeometry;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // One single-item label covers both the parameter and the geometry variants.
                return Properties.Resources.SheetMetalFormSingleItem;
            }
        }

        /// <summary>
        /// The ways in which the SheetMetalFormInferredRelations can match.
        /// </summary>
        public enum RelationType
        {
            /// <summary>
            /// These SheetMetalFormInferredRelations will have the same parameter values (e.g. neutral face thickness, bend angle...)
            /// </summary>
            SameParameters,

            /// <summary>
            /// These SheetMetalFormInferredRelations will have the same geometry (independant of other properties)
            /// </summary>
            SameGeometry
        }
    }
}
