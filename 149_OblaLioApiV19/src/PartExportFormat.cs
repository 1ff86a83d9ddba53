/*
 * Part export formats, including CATIA V5, IGES, STEP, Parasolid and ACIS as text or binary.
 */
namespace OblaLio.Api.V19
{
    public enum PartExportFormat
    {
        CatiaV5Part,
        CatiaV5Assembly,
        CatiaV5Graphics,
        Iges,
        Step,
        Vda,
        JtOpen,
        ParasolidText,
        ParasolidBinary,
        AcisText,
        AcisBinary,
        Rhino,
        PdfGeometry,
        PdfFacets,
        SketchUp
    }
}
