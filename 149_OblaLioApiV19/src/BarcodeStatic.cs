/*
 * Creates a barcode annotation under a parent master. The second overload places it under an
 * occurrence by building it on that occurrence's master and mapping the result back to the
 * occurrence.
 */
namespace OblaLio.Api.V19
{
    using OblaLio.Annotations;
    using OblaLio.Api.V19.Geometry;

    internal class BarcodeStatic : RemoteStatic
    {
        public Barcode Create(IAnnotationParentMaster parent, PointUV anchorLocation, BarcodeType type, string data)
        {
            Argument.ObjectIsNotNull(nameof(parent), parent);
            Argument.StringIsNotEmpty(nameof(data), data);

            // All document changes run inside one write-access remote call, and the delegate's
            // return value becomes the method's result.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                IEvaluation evaluation = DocObject.Unwrap(nameof(parent), (DocObject) parent);
                // The free frame starts at the origin; the real position is applied later by
                // SetLocation on the wrapped barcode.
                IEvaluatedAnnotationFrame targetFrame = AnnotationFrameFactory.CreateFreeFrame(evaluation, 0d, 0d);
                IBarcodeLabel barcode = BarcodeLabel.Create(
                    evaluation,
                    targetFrame,
                    type.ToInternal(),
                    true,
                    CheckDigitMethod.None,
                    null,
                    null,
                    null,
                    null);
                barcode.CosmeticSpace = CosmeticSpaceType.Model;
                Barcode result = Barcode.Wrap(barcode);
                // The anchor is the bottom-left corner, so anchorLocation fixes that corner.
                result.SetLocation(anchorLocation, LocationPoint.BottomLeftCorner);
                result.Data = data;

                return result;
            });
        }

        public IBarcode Create(IAnnotationParent parent, PointUV anchorLocation, BarcodeType type, string data)
        {
            Argument.ObjectIsNotNull(nameof(parent), parent);
            return Create(parent.Master, anchorLocation, type, data).GetOccurrence(parent);
        }
    }
}
