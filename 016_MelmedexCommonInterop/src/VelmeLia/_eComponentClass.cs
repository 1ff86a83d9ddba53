/*
 * Declares component classes with kUnknownComponent at -1. kNumComponentClasses is 2, the count of
 * members numbered from 0.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eComponentClass
{
    kUnknownComponent = -1,
    kTopologicalComponent,
    kSkinDetectionComponent,
    kNumComponentClasses
}
