using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalHingeInferredRelation 
    /// </summary>
    class SheetMetalHingeInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalHinge>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalHingeInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalHinge">The seed ISheetMetalHinge</param>
        /// <param name="foundSheetMetalHinges">The list of found ISheetMetalHinges.</param>
        public SheetMetalHingeInferredRelation(
            ISheetMetalHinge seedSheetMetalHinge,
            ICollection<ISheetMetalHinge> foundSheetMetalHinges)
            : base(
                seedSheetMetalHinge,
                foundSheetMetalHinges)
        {
        }
        #endregion

        /// <summary>
        /// Gets the user-readable name for this kind of inferred relation.
        /// </summary>
        public override string Name
        {
            get
            {
                // Hinges have one match kind, so the name is fixed.
                return Properties.Resources.SameSheetMetalHingeDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for hinge relations.
                return Properties.Resources.SheetMetalHingeSingleItem;
            }
        }
    }
}
