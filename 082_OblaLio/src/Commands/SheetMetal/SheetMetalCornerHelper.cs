using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Checks on selected corner reliefs.
    /// </summary>
    public static class SheetMetalCornerHelper
    {
        /// <summary>
        /// True when there are reliefs and each is live and lies between bends.
        /// </summary>
        public static bool HasValidCornerReliefs(ICollection<ISheetMetalCornerRelief> reliefs)
        {
            if (reliefs == null || reliefs.Count == 0)
                return false;
            return reliefs.All(relief => relief != null && !relief.IsDeleted
                                         && ModifySheetMetalReliefCommand.GetTwoBendsFromCornerReliefObject(relief).Count > 0);
        }

        /// <summary>
        /// True when there are reliefs and every one is a 2D corner.
        /// </summary>
        public static bool Is2DCornerRelief(ICollection<ISheetMetalCornerRelief> reliefs)
        {
            if (reliefs == null || reliefs.Count == 0)
                return false;
            return reliefs.All(relief => relief != null && relief.Is2DCorner == true);
        }
    }
}
