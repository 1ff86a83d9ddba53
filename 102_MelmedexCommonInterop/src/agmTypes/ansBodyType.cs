namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Codes 0 to 7 with 0 as unknown, so a zeroed value reads as BTYPE_UNKNOWN.
/// </summary>
public enum ansBodyType
{
    BTYPE_UNKNOWN = 0,
    
    BTYPE_SOLID = 1,
    
    BTYPE_SHEET = 2,
    
    BTYPE_WIRE = 3,
    
    BTYPE_GENERAL = 4,
    
    BTYPE_MIXED = 5,
    
    BTYPE_WIRE_DISPLAY = 6,
    
    BTYPE_ACORN = 7,
}
