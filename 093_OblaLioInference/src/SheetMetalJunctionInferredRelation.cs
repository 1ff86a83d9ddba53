using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalJunctionInferredRelation 
    /// </summary>
    class SheetMetalJunctionInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalJunction>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalJunctionInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalJunction">The seed ISheetMetalJunction</param>
        /// <param name="foundSheetMetalJunctions">The list of found ISheetMetalJunctions.</param>
        public SheetMetalJunctionInferredRelation(
            ISheetMetalJunction seedSheetMetalJunction,
            ICollection<ISheetMetalJunction> foundSheetMetalJunctions)
            : base(
                seedSheetMetalJunction,
                foundSheetMetalJunctions)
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
                // Junctions have one match kind, so the name is fixed.
                return Properties.Resources.SameSheetMetalJunctionDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for junction relations.
                return Properties.Resources.SheetMetalJunctionSingleItem;
            }
        }
    }
}
