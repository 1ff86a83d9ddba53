/*
 * ALLCLASH is its own code 2, not INTERFERENCE combined with ABUTMENT.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum ClashType
{
    INTERFERENCE = 0,
    
    ABUTMENT = 1,
    
    ALLCLASH = 2,
}
