/*
 * Shape file export: 0 program controlled, 1 STL only, 2 no, 3 with model.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExportShapeFileOptions
    {
        kExportShapeFileProgCont,
        kExportShapeFileOnlyStl,
        kExportShapeFileNo,
        kExportShapeFileWithModel
    }
}
