/*
 * Five connection states for an object; the default value zero is Connected.
 */
namespace Melmedex.Common.Interop.MelvirenMeshingDriver;


public enum ConnectionObjectState
{
    ObjState_Connected = 0,
    ObjState_NeedsConnected = 1,
    ObjState_Suppressed = 2,
    ObjState_Failed = 3,
    ObjState_Ignored = 4
}
