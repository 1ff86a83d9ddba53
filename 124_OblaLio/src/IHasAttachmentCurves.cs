/*
 * Exposes an editable list of trimmed attachment curves.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IHasAttachmentCurves{
        System.Collections.Generic.IList<ITrimmedCurve> AttachmentCurves { get; }
    }
}
