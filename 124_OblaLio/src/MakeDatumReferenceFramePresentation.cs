/*
 * Delegate that builds a presentation for a given datum reference frame.
 */
namespace OblaLio
{
    public delegate IDatumReferenceFramePresentation MakeDatumReferenceFramePresentation(IDatumReferenceFrame datumReferenceFrame);
}
