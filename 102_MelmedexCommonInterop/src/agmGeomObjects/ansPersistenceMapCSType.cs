/*
 * Integer codes 0 and 1 shared with native code; renumbering breaks interop.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
public enum ansPersistenceMapCSType
{
    CS_INTEGER = 0,
    
    CS_CHARPTR = 1,
}
