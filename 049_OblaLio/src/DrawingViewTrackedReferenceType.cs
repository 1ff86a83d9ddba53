/*
 * Abstract base for tracked reference types tied to drawing views.
 */
namespace OblaLio
{
    abstract class DrawingViewTrackedReferenceType : TrackedReferenceType
    {
        protected DrawingViewTrackedReferenceType()
        {
        }
    }
}
