using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Occurrence helpers for selection points.
    /// </summary>
    public static class OccurrenceHelper
    {
        /// <summary>
        /// The selection point moved onto the master of its target, keeping how it was selected; a
        /// point whose target is its own master stays as it is.
        /// </summary>
        public static ISelectionPoint GetMasterSelectionPoint(ISelectionPoint selectionPoint)
        {
            IEvaluation target = selectionPoint?.Target;
            if (target == null)
            {
                return selectionPoint;
            }
            IEvaluation master = Occurrence.GetMaster(target);
            if (master == null || master == target)
            {
                return selectionPoint;
            }
            return new SelectionPoint(master, selectionPoint.SelectionInfo);
        }
    }
}
