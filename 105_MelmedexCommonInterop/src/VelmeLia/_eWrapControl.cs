namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in declaration order.
/// </summary>
public enum _eWrapControl
{
    kWrapBodies,
    kWrapMasterBody,
    kMeshGroupPriority,
    kWrapTurnOn,
    kWrapElementSize,
    kWrapFeatureAngle,
    kWrapFromVirtualBody
}
