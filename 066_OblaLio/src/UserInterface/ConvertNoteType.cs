/*
 * Lists the convert note kinds with fixed integer values, where zero means Undefined, so stored
 * numbers keep their meaning.
 */
using System;

namespace OblaLio.UserInterface
{
    // Типы Convert Note
    public enum ConvertNoteType
    {
        Undefined = 0,
        Cutout = 1,
        Engrave = 2,
        CutoutLightweight = 3,
        EngraveLightweight = 4,
        Note = 5,
        Update = 6
    };
}
