using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalTabInferredRelation 
    /// </summary>
    class SheetMetalTabInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalTab>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalTabInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalTab">The seed ISheetMetalTab</param>
        /// <param name="foundSheetMetalTabs">The list of found ISheetMetalTabs.</param>
        public SheetMetalTabInferredRelation(
            ISheetMetalTab seedSheetMetalTab,
            ICollection<ISheetMetalTab> foundSheetMetalTabs)
            : base(
                seedSheetMetalTab,
                foundSheetMetalTabs)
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
                // Tabs are matched only by dimensions, so the name is fixed.
                return Properties.Resources.SameSheetMetalTabDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for tab relations.
                return Properties.Resources.SheetMetalTabSingleItem;
            }
        }
    }
}
