/*
 * Lists three clipping boundary kinds: none, partial and detail.
 */
namespace OblaLio.Drawing
{
    public enum ClippingBoundaryType
    {
        None,
        Partial,
        Detail
    }
}
