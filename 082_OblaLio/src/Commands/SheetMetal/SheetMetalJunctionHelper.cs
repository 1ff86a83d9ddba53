using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Finds the junctions of sheet metal edges.
    /// </summary>
    public static class SheetMetalJunctionHelper
    {
        /// <summary>
        /// The flange junction of an end edge (found on the edge or on the other end edge of its
        /// sheet); null when the edge has no junction or its junction is not a flange.
        /// </summary>
        public static ISheetMetalJunction GetFlangeJunction(INominalEdge endEdge)
        {
            ISheetMetalJunction junction = SheetMetalHelper.GetJunctionFromGivenOrOtherEndEdge(endEdge);
            return junction != null && junction.IsFlangeJunction() ? junction : null;
        }
    }
}
