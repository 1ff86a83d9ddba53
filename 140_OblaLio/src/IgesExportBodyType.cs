/*
 * Lists the body kinds an IGES export can write; 143 and 144 are the IGES entity numbers.
 */
namespace OblaLio
{
    public enum IgesExportBodyType
    {
        MSBO = 0,
        TrimmedSurfaces144 = 1,
        BoundedSurfaces143 = 2,
    }
}
