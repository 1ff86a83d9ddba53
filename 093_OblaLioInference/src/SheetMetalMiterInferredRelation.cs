using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalMiterInferredRelation 
    /// </summary>
    class SheetMetalMiterInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalMiter>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalMiterInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalMiter">The seed ISheetMetalMiter</param>
        /// <param name="foundSheetMetalMiters">The list of found ISheetMetalMiters.</param>
        public SheetMetalMiterInferredRelation(
            ISheetMetalMiter seedSheetMetalMiter,
            ICollection<ISheetMetalMiter> foundSheetMetalMiters)
            : base(
                seedSheetMetalMiter,
                foundSheetMetalMiters)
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
                // Miters are named by type rather than dimensions, unlike most of the sheet metal
                // relations.
                return Properties.Resources.SameSheetMetalMiterType;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for miter relations.
                return Properties.Resources.SheetMetalMiterSingleItem;
            }
        }
    }
}
