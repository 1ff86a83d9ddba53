using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalGussetInferredRelation 
    /// </summary>
    class SheetMetalGussetInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalGusset>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalGussetInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalGusset">The seed ISheetMetalGusset</param>
        /// <param name="foundSheetMetalGussets">The list of found ISheetMetalGussets.</param>
        public SheetMetalGussetInferredRelation(
            ISheetMetalGusset seedSheetMetalGusset,
            ICollection<ISheetMetalGusset> foundSheetMetalGussets)
            : base(
                seedSheetMetalGusset,
                foundSheetMetalGussets)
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
                // Gussets have one match kind, so the name never varies.
                return Properties.Resources.SameSheetMetalGussetDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for gusset relations.
                return Properties.Resources.SheetMetalGussetSingleItem;
            }
        }
    }
}
