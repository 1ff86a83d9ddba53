/*
 * Integer codes 1 to 12 with no gaps; eText gets 2 implicitly.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum LabelsInfo
{
    eUserType = 1,
    eText,
    eNote = 3,
    eUnitStr = 4,
    eXCoor = 5,
    eYCoor = 6,
    eZCoor = 7,
    eNodeId = 8,
    eTreeText = 9,
    eTime = 10,
    eLabelColor = 11,
    eShowAlways = 12
}
