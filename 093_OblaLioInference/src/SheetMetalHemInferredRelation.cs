using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalHemInferredRelation 
    /// </summary>
    class SheetMetalHemInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalHem>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalHemInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalHem">The seed ISheetMetalHem</param>
        /// <param name="foundSheetMetalHems">The list of found ISheetMetalHems.</param>
        public SheetMetalHemInferredRelation(
            ISheetMetalHem seedSheetMetalHem,
            ICollection<ISheetMetalHem> foundSheetMetalHems)
            : base(
                seedSheetMetalHem,
                foundSheetMetalHems)
        {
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
                // Hems are named by type rather than dimensions.
                return Properties.Resources.SameSheetMetalHemType;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for hem relations.
                return Properties.Resources.SheetMetalHemSingleItem;
            }
        }
        #endregion
    }
}
