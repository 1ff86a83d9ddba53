/*
 * Extends barcode properties with a Data Matrix size and a rectangular flag, and a Copy overload
 * taking both as optional nullables.
 */
namespace OblaLio.Annotations
{
    public interface IDatamatrixBarcodeProperties : IBarcodeProperties
    {
        DataMatrixSize Size { get; }

        bool Rectangular { get; }

        IDatamatrixBarcodeProperties Copy(DataMatrixSize? size = null, bool? rectangular = null);
    }
}
