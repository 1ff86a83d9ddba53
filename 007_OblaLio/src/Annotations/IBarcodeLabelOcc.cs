/*
 * Declares an occurrence of a barcode label, exposing both its Original and its Master as
 * IBarcodeLabel.
 */
namespace OblaLio.Annotations
{
    public interface IBarcodeLabelOcc : IBarcodeLabel, IOccurrence<IAnnotation>, IOccurrence<IAnnotationBase>, IOccurrence<IBarcodeLabel>, IAnnotationOcc
    {
        new IBarcodeLabel Original { get; }

        IBarcodeLabel Master { get; }
    }
}
