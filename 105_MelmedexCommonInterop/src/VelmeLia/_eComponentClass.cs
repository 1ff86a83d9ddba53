namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// kNumComponentClasses works as a count, and it stays equal to the number of real classes only
/// while it is kept last.
/// </summary>
public enum _eComponentClass
{
    kUnknownComponent = -1,
    kTopologicalComponent,
    kSkinDetectionComponent,
    kNumComponentClasses
}
