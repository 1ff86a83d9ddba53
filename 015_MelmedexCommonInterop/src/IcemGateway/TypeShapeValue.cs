namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The element shapes SetMultizoneParamsOnBody takes (-1 leaves a shape unset): the solid shapes and the
    /// surface shapes, each numbered from zero, quadrilateral and hexahedron first.
    /// </summary>
    public enum TypeShapeValue
    {
        Hex = 0,
        Wedge = 1,
        Tet = 2,
        Quad = 0,
        Tri = 1,
        QuadOrTri = 2
    }
}
