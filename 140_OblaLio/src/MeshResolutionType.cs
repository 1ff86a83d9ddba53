/*
 * Lists the tessellation choices System (0) through Custom (4), with the same numbering as
 * ObjResolutionType.
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum MeshResolutionType
    {
        System = 0,
        Coarse = 1,
        Medium = 2,
        Fine = 3,
        Custom = 4,
    }
}
