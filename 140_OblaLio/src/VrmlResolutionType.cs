/*
 * Lists resolution levels 0 to 4, from System through Custom.
 */
using System.IO.Compression;

namespace OblaLio
{
    public enum VrmlResolutionType
    {
        System,
        Coarse,
        Medium,
        Fine,
        Custom
    }
}
