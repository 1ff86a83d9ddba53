/*
 * Selection filter bit flags; Smart is zero, so it sets no bits and means no filter bit is chosen.
 */
namespace OblaLio.Api.V19
{
    [System.Flags]
    public enum SelectionFilterType
    {
        Smart = 0x0,
        Faces = 0x1,
        Edges = 0x2, 
        SketchCurves = 0x4,
        Planes = 0x8,
        Axes = 0x10,
        Points = 0x20,
        Images = 0x40,
        FacetedBodies = 0x80, // Mesh only
        LightweightComponents = 0x100, // Nothing yet, place holder for opaque bodies feature
        Vertices = 0x200,
        Bodies = 0x400,
        Notes = 0x10000,
        Dimensions = 0x20000,
        OtherAnnotations = 0x40000,
        AllAnnotations = (Notes | Dimensions | OtherAnnotations),
        /// <summary>
        /// 0x707FF sets every bit from Faces (0x1) to Bodies (0x400) plus the three annotation bits
        /// (0x70000).
        /// </summary>
        All = 0x707FF
    }
}
