/*
 * Declares three component kinds, numbered 0, 1 and 2 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eComponentType
{
    kNodeComponent,
    kElemComponent,
    kElemFaceComponent
}
