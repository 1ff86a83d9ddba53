using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalNotchInferredRelation 
    /// </summary>
    class SheetMetalNotchInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalNotch>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalNotchInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalNotch">The seed ISheetMetalNotch</param>
        /// <param name="foundSheetMetalNotches">The list of found ISheetMetalNotches.</param>
        public SheetMetalNotchInferredRelation(
            ISheetMetalNotch seedSheetMetalNotch,
            ICollection<ISheetMetalNotch> foundSheetMetalNotches)
            : base(
                seedSheetMetalNotch,
                foundSheetMetalNotches)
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
                // Notches have one match kind, so the name is fixed.
                return Properties.Resources.SameSheetMetalNotchDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is constant for notch relations.
                return Properties.Resources.SheetMetalNotchSingleItem;
            }
        }
    }
}
