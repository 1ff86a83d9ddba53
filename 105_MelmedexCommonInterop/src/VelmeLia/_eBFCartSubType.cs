namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The only member, so its value is zero.
/// </summary>
public enum _eBFCartSubType
{
    kBFCartBodyFitted
}
