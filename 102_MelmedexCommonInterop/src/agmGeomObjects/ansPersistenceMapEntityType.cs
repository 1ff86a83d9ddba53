/*
 * -1 is the invalid marker and 0 through 3 are the valid kinds.
 */
namespace Melmedex.Common.Interop.agmGeomObjects;
public enum ansPersistenceMapEntityType
{
    INVALID_VALUE = -1,
    
    B2E = 0,
    
    B2F = 1,
    
    F2E = 2,
    
    E2F = 3,
}
