namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Values 0 to 2 follow declaration order.
/// </summary>
public enum _eComponentType
{
    kNodeComponent,
    kElemComponent,
    kElemFaceComponent
}
