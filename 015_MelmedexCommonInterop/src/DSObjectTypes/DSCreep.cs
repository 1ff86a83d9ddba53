/*
 * Creep setting; unknown is 0, so on is 1 and off is 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCreep
    {
        kCreepUnknown = 0,
        kCreepOn,
        kCreepOff        
    }
}
