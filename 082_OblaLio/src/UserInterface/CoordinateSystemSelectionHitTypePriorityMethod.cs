/*
 * Picks the selection hit type priority for the ICoordinateSystem type named in its Extension
 * attribute, matching the axis method's shape.
 */
namespace OblaLio.UserInterface
{
    [Extension(typeof(ICoordinateSystem))]
    public sealed class CoordinateSystemSelectionHitTypePriorityMethod : ISelectionHitTypePriorityMethod
    {
        #region ISelectionHitTypePriorityMethod Members

        public SelectionHitTypePriority GetTypePriority(IEvaluation obj)
        {
            // When IsLegacy(1.285) is true, Default replaces CoordinateSystem, and obj is ignored.
            if (LegacyBehavior.IsLegacy(1.285))
                return SelectionHitTypePriority.Default;

            return SelectionHitTypePriority.CoordinateSystem;
        }

        #endregion
    }
}
