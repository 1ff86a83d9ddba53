/*
 * Filter codes 0 to 2; the explicit values fix what native code receives.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum BodyFilterOption
{
    ALL = 0,
    
    VISIBLE = 1,
    
    SELECTED = 2,
}
