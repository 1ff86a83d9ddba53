/*
 * Extends the datum reference frame presentation with lists of arrow heads and text labels.
 */
using System.Collections.Generic;
using OblaLio.Annotations;

namespace OblaLio
{
    public interface IDatumReferenceFramePresentationExt : IDatumReferenceFramePresentation
    {
        List<ArrowHeadDisplay> ArrowHeads { get; }
        List<IText> Labels { get; }
    }
}
