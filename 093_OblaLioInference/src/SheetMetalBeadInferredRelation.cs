using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalBeadInferredRelation 
    /// </summary>
    class SheetMetalBeadInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalBead>
    {
        #region Fields
        /// <summary>
        /// Picks between the parameter and the geometry wording; it plays no part in matching
        /// inside this class.
        /// </summary>
        private readonly RelationType relationType;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalBeadInferredRelation.
        /// </summary>
        /// <param name="relationType">The type of relationship between the existing object and the new ones</param>
        /// <param name="seedSheetMetalBead">The seed ISheetMetalBead</param>
        /// <param name="foundSheetMetalBeads">The list of found ISheetMetalBeads.</param>
        public SheetMetalBeadInferredRelation(
            RelationType relationType,
            ISheetMetalBead seedSheetMetalBead,
            ICollection<ISheetMetalBead> foundSheetMetalBeads)
            : base(
                seedSheetMetalBead,
                foundSheetMetalBeads)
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
                // An out-of-range relation type produces an empty name rather than failing.
                switch (relationType)
                {
                    case RelationType.SameParameters:
                        return Properties.Resources.SameSheetMetalBeadDimensions;
                    case RelationType.SameGeometry:
                        return Properties.Resources.SameSheetMetalBeadGeometry;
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
                // The single-item label is the same whichever relation type is stored.
                return Properties.Resources.SheetMetalBeadSingleItem;
            }
        }

        /// <summary>
        /// The ways in which the SheetMetalBeadInferredRelations can match.
        /// </summary>
        public enum RelationType
        {
            /// <summary>
            /// These SheetMetalBeadInferredRelations will have the same parameter values (e.g. neutral face thickness, bend angle...)
            /// </summary>
            SameParameters,

            /// <summary>
            /// These SheetMetalBeadInferredRelations will have the same geometry (independant of other properties)
            /// </summary>
            SameGeometry
        }
    }
}
