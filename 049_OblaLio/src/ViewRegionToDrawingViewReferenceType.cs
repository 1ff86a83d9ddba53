/*
 * Tracked reference type linking a view region to a drawing view, marked with the survivor rule.
 */
namespace OblaLio
{
    [TrackedReferenceRulesAttribute(TrackedReferenceSurvivorRule.Survivor)]
    sealed class ViewRegionToDrawingViewReferenceType : DrawingViewTrackedReferenceType
    {
        ViewRegionToDrawingViewReferenceType()
        {
        }
    }
}
