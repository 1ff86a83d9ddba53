/*
 * Picks the selection hit type priority for the ICoordinateSystemAxis type named in its Extension
 * attribute.
 */
namespace OblaLio.UserInterface
{
    [Extension(typeof(ICoordinateSystemAxis))]
    public sealed class CoordinateSystemAxisSelectionHitTypePriorityMethod : ISelectionHitTypePriorityMethod
    {
        #region ISelectionHitTypePriorityMethod Members

        public SelectionHitTypePriority GetTypePriority(IEvaluation obj)
        {
            // The IsLegacy(1.285) check alone decides the result, and obj is never read.
            if (LegacyBehavior.IsLegacy(1.285))
                return SelectionHitTypePriority.Default;

            return SelectionHitTypePriority.CoordinateSystemAxis;
        }

        #endregion
    }
}
