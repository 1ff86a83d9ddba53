/*
 * Entity kinds, grouped: solid 0 to 3, shell 4 to 6, beam 7 and 8.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEntityType
    {
        kEntSolidBody = 0,
        kEntSolidFace,
        kEntSolidEdge,
        kEntSolidVertex,

        kEntShellFace,
        kEntShellEdge,
        kEntShellVertex,

        kEntBeamEdge,
        kEntBeamVertex
    }
}
