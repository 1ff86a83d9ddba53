/*
 * Where a DA attribute applies, numbered from vertices at 0 to multi-load at 7.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDAAttributeApplicationType
    {
        kDA_Vertices,
        kDA_Lines,
        kDA_Surfaces,
        kDA_Solids,
        kDA_Geometry,
        kDA_All,
        kDA_Load,
        kDA_MultiLoad
    }
}
