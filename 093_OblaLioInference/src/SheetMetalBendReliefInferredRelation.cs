using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalBendReliefInferredRelation 
    /// </summary>
    class SheetMetalBendReliefInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalBendRelief>
    {
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalBendReliefInferredRelation.
        /// </summary>
        /// <param name="seedSheetMetalBendRelief">The seed ISheetMetalBendRelief</param>
        /// <param name="foundSheetMetalBendReliefs">The list of found ISheetMetalBendReliefs.</param>
        public SheetMetalBendReliefInferredRelation(
            ISheetMetalBendRelief seedSheetMetalBendRelief,
            ICollection<ISheetMetalBendRelief> foundSheetMetalBendReliefs)
            : base(
                seedSheetMetalBendRelief,
                foundSheetMetalBendReliefs)
        {
        }
        #endregion

        /// <summary>
        /// Gets the user-readable name for this kind of inferred relation.
        /// </summary>
        public override string Name
        {
            // A single fixed name, since bend reliefs have no relation subtypes in this class.
            get
            {
                return Properties.Resources.SameSheetMetalBendReliefDimensions;
            }
        }

        /// <summary>
        /// User readable name for a single item segment.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                // The single-item label is the same for every instance of this relation.
                return Properties.Resources.SheetMetalBendReliefSingleItem;
            }
        }
    }
}
