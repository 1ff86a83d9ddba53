using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalCornerReliefInferredRelation 
    /// </summary>
    class SheetMetalCornerReliefInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalCornerRelief>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalCornerReliefInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalCornerRelief">The seed ISheetMetalCornerRelief</param>
        /// <param name="foundSheetMetalCornerReliefs">The list of found ISheetMetalCornerReliefs.</param>
        public SheetMetalCornerReliefInferredRelation(
            ISheetMetalCornerRelief seedSheetMetalCornerRelief,
            ICollection<ISheetMetalCornerRelief> foundSheetMetalCornerReliefs)
            : base(
                seedSheetMetalCornerRelief,
                foundSheetMetalCornerReliefs)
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
                // Fixed name because corner reliefs are matched in only one way here.
                return Properties.Resources.SameSheetMetalCornerReliefDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is shared by all corner relief relations.
                return Properties.Resources.SheetMetalCornerReliefSingleItem;
            }
        }
    }
}
