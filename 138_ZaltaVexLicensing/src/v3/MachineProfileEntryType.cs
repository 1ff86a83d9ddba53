/*
 * Hardware entry kinds, not marked [Flags]. TypeMask 0xfffffff extracts the kind, and PartialFlag
 * 0x40000000 lies above the mask. For example, Cpu | PartialFlag = 0x40000001, which masks back to
 * 1.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;

    internal enum MachineProfileEntryType
    {
        NotSet = 0,
        Cpu = 1,
        Memory = 2,
        MACAddress = 3,
        SystemDrive = 4,
        CDRom = 5,
        VideoCard = 6,
        Scsi = 7,
        Ide = 8,
        Motherboard = 9,
        Custom1 = 100,
        Custom2 = 101,
        Custom3 = 102,
        Custom4 = 103,
        TypeMask = 0xfffffff,
        PartialFlag = 0x40000000
    }
}
