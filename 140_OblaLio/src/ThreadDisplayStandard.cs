using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{

    /// <summary>
    /// IsoConventional is 0 and is therefore the default standard.
    /// </summary>
    public enum ThreadDisplayStandard
    {
        IsoConventional,
        AsmeSimplified,
        JisConventional,
        CbConventional,
        /// <summary>
        /// ISO with the real thread geometry: no gap is cut in the root circle.
        /// </summary>
        ISOReal = 4,
        /// <summary>
        /// The display contexts the thread display also distinguishes: the model tree, the
        /// isometric view and the concept threads (external and internal thread options).
        /// </summary>
        ModelTree = 5,
        Isometric = 6,
        ConceptsExternalThreadOptions = 7,
        ConceptsInternalThreadOptions = 8,
        /// <summary>
        /// 087 ThreadedBodyWireRenderingWrapper's spelling of AsmeSimplified: the simplified display,
        /// which draws no iso thread arcs.
        /// </summary>
        Simplified = AsmeSimplified
    }
}
