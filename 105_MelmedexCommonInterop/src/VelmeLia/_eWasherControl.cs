namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in declaration order.
/// </summary>
public enum _eWasherControl
{
    kMeshControlId,
    kWasherHeight,
    kAllowNodeMove,
    kMoveTolerance
}
