/*
 * Gives the IEdgePoint type named in its Extension attribute the LegacyEdgePoint priority only
 * when IsLegacy(1.142) is true, and Default otherwise.
 */
namespace OblaLio.UserInterface
{
    [Extension(typeof(IEdgePoint))]
    public sealed class LegacyEdgePointSelectionHitTypePriorityMethod : ISelectionHitTypePriorityMethod
    {
        #region ISelectionHitTypePriorityMethod Members

        public SelectionHitTypePriority GetTypePriority(IEvaluation obj)
        {
            // Unlike the coordinate system methods, here the legacy branch returns the special
            // priority.
            if (LegacyBehavior.IsLegacy(1.142))
                return SelectionHitTypePriority.LegacyEdgePoint;
            return SelectionHitTypePriority.Default;
        }

        #endregion
    }
}
