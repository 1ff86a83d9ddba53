/*
 * Six extrusion states for an object; compared with the connection states, this adds Undefined at
 * five.
 */
namespace Melmedex.Common.Interop.MelvirenMeshingDriver;


public enum ExtrudeObjectState
{
    ExtrudeObjState_Extruded = 0,
    ExtrudeObjState_NeedsExtruded = 1,
    ExtrudeObjState_Suppressed = 2,
    ExtrudeObjState_Failed = 3,
    ExtrudeObjState_Ignored = 4,
    ExtrudeObjState_Undefined = 5
}
