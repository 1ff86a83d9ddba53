/*
 * Lists component classes; kNumComponentClasses, 2, equals the count of the real classes 0 and 1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eComponentClass
    {
        kUnknownComponent = -1,
        kTopologicalComponent = 0,
        kSkinDetectionComponent = 1,
        kNumComponentClasses = 2
    }
}
