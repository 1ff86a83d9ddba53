using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Carries a change of the partial bends (or of a bend) over to the unfolded parts: the unfold
    /// infos take the new partial bend amounts, and an update other than a partial one drops the
    /// cached bend bodies, so the next unfold of the flat part builds them again.
    /// </summary>
    public static class SheetMetalUnfoldUpdater
    {
        /// <summary>
        /// Applies <paramref name="partialBends"/> (null: the partial bends stay as they are; a null
        /// amount: the bend keeps its last amount and is processed again) to the unfold info.
        /// When <paramref name="recordUpdateStates"/> is set, the folded part's update states are
        /// recorded afterwards, so the unfold counts as up to date. False when there is no unfold info.
        /// </summary>
        public static bool ApplyUpdate(ISheetMetalUnfoldInfo unfoldInfo, IDictionary<ISheetMetalBase, double?> partialBends, SheetMetalUnfoldMode unfoldMode, bool recordUpdateStates)
        {
            if (unfoldInfo == null || unfoldInfo.IsDeleted)
                return false;

            SheetMetalUnfoldInfo.UpdatePartialBendsUnfoldInfo(unfoldInfo, partialBends);
            if (unfoldMode != SheetMetalUnfoldMode.PartialUpdate)
                unfoldInfo.UnfoldCache.Clear(unfoldInfo);
            if (recordUpdateStates)
                unfoldInfo.RecordPartUpdateStates();
            return true;
        }

        /// <summary>
        /// Applies the update to every unfolded part made from the folded part of
        /// <paramref name="bend"/> that holds the bend. False when there is none.
        /// </summary>
        public static bool ApplyUpdate(ISheetMetalBase bend, IDictionary<ISheetMetalBase, double?> partialBends, SheetMetalUnfoldMode unfoldMode, bool recordUpdateStates)
        {
            if (bend == null)
                return false;
            IPart foldedPart = bend.GetParent<IPart>();
            if (foldedPart == null)
                return false;

            bool applied = false;
            foreach (IPart unfoldedPart in SheetMetalUnfoldInfo.GetUnfoldedParts(foldedPart, bend))
            {
                if (ApplyUpdate(SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedPart), partialBends, unfoldMode, recordUpdateStates))
                    applied = true;
            }
            return applied;
        }

        /// <summary>
        /// The transform that the given partial bends would give each unfolded body, computed
        /// by the unfold info of the first unfolded part of <paramref name="foldedPart"/>
        /// without changing it. False when the part has no unfolded part or a bend fails.
        /// </summary>
        public static bool ComputeBendEffect(IPart foldedPart, Dictionary<ISheetMetalBase, double?> partialBends, out IDictionary<INominalBody, Matrix> effect)
        {
            effect = null;
            if (foldedPart == null)
                return false;
            foreach (IPart unfoldedPart in SheetMetalUnfoldInfo.GetUnfoldedParts(foldedPart))
            {
                ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedPart);
                if (unfoldInfo != null)
                    return unfoldInfo.ComputeBendEffect(partialBends, out effect);
            }
            return false;
        }
    }
}
