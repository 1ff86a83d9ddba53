/*
 * The values do not follow name order: UndefinedBRep is 2, between ABrBrep at 1 and ACBrep at 3.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum ansBRepType
{
    PSBrep = 0,
    
    ABrBrep = 1,
    
    UndefinedBRep = 2,
    
    ACBrep = 3,
}
