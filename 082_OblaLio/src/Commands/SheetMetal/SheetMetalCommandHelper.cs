using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Defaults the sheet metal commands and tools share.
    /// </summary>
    public static class SheetMetalCommandHelper
    {
        /// <summary>
        /// The bend relief new bends get: the user's default bend relief setting.
        /// </summary>
        public static SheetMetalBendReliefType DefaultBendReliefType
        {
            get { return SheetMetalHelper.ConvertBendReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultBendReliefType); }
        }

        /// <summary>
        /// The inner radius a new bend of the sheet gets when none is given: the sheet's own.
        /// </summary>
        public static double GetDefaultInnerBendRadius(ISheetMetalBehavior behavior)
        {
            Argument.IsNotNull("behavior", behavior);
            return behavior.InnerRadius;
        }

        /// <summary>
        /// The face across the sheet thickness from the sheet face at the edge; false when the edge
        /// lies on no sheet face or that face has no thickness partner.
        /// </summary>
        public static bool TryGetOffsetNomFace(INominalEdge nomEdge, out INominalFace offsetFace)
        {
            offsetFace = SheetMetalGeometry.GetSheetOffsetFace(SheetMetalGeometry.GetSheetFace(nomEdge));
            return offsetFace != null;
        }
    }
}
