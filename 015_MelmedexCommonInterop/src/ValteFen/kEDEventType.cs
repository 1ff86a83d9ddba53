/*
 * Event kinds numbered 1 to 11, so the default value zero matches no named member.
 */
namespace Melmedex.Common.Interop.ValteFen;


public enum kEDEventType
{
    kObjectRenamed = 1,
    kObjectAdded = 2,
    kObjectDeleted = 3,
    kObjectModified = 4,
    kRefreshFromSource = 5,
    kPropSupressed = 6,
    kPropUnsupressed = 7,
    kPropAdded = 8,
    kPropDeleted = 9,
    kPropModified = 10,
    kPropConstCurveSwitch = 11
}
