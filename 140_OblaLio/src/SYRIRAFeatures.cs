/*
 * Numbered feature options from Basic (0) to PSExplorer (15), with no aliases, so each integer
 * maps to exactly one name.
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum SYRIRAFeatures
    {
        Basic = 0,
        Engineer = 1,
        CATIAV4 = 2,
        Creo = 3,
        Solidworks = 4,
        NX = 5,
        CATIAV5 = 6,
        JTOpen = 7,
        PDF3D = 8,
        SheetMetal = 9,
        ReverseEngineering = 10,
        STL3D = 11,
        Algoryx = 12,
        KeyShotPro = 13,
        Repair = 14,
        PSExplorer = 15,
    }
}
