/*
 * Contract that returns hardware hash strings for one MachineProfileEntryType.
 */
namespace ZaltaVex.Licensing.v3
{
    internal interface IMachineProfileEntryMaker
    {
        string[] GetHardwareHash(MachineProfileEntryType type);
    }
}
