using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Description of SheetMetalMiterCornerInferredRelation 
    /// </summary>
    class SheetMetalMiterCornerInferredRelation : BaseSheetMetalInferredRelation<ISheetMetalMiterCorner>
    {
        #region Fields
        /// <summary>
        /// Decides which of the three miter corner names is shown.
        /// </summary>
        private readonly RelationType relationType;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor for SheetMetalMiterCornerInferredRelation.
        /// </summary>
        /// <param name="relationType">The type of relationship between the existing object and the new ones</param>
        /// <param name="seedSheetMetalMiterCorner">The seed ISheetMetalMiterCorner</param>
        /// <param name="foundSheetMetalMiterCorners">The list of found ISheetMetalMiterCorners.</param>
        public SheetMetalMiterCornerInferredRelation(
            RelationType relationType,
            ISheetMetalMiterCorner seedSheetMetalMiterCorner,
            ICollection<ISheetMetalMiterCorner> foundSheetMetalMiterCorners)
            : base(
                seedSheetMetalMiterCorner,
                foundSheetMetalMiterCorners)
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
                // Each of the three match kinds has its own resource; unknown values give an empty
                // string.
                switch (relationType)
                {
                    case RelationType.SameType:
                        return Properties.Resources.SameSheetMetalMiterCornerType;
                    case RelationType.SameFaceCounts:
                        // This resource name is spelled differently from its neighbours and must
                        // be referenced exactly as written.
                        return Properties.Resources.SameSheetMetalMiterCorneFaceCount;
                    case RelationType.SameFaceAreas:
                        return Properties.Resources.SameSheetMetalMiterCornerFaceAreas;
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
                // A single label serves all three miter corner relation types.
                return Properties.Resources.SheetMetalMiterCornerSingleItem;
            }
        }

        /// <summary>
        /// The ways in which the SheetMetalMiterCornerInferredRelations can match.
        /// </summary>
        public enum RelationType
        {
            /// <summary>
            /// These SheetMetalMiterCornerInferredRelations will have the same type (miter or scarf)
            /// </summary>
            SameType,

            /// <summary>
            /// These SheetMetalMiterCornerInferredRelations will have the same number of faces
            /// (which is always 2 for miter corners, but can vary for scarf corners)  
            /// </summary>
            SameFaceCounts,

            /// <summary>
            /// These SheetMetalMiterCornerInferredRelations will have the same total area for all of their faces
            /// </summary>
            SameFaceAreas
        }
    }
}
