namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Bit field specifying cyclic symmetry preview facet
    /// </summary>
    public enum ansCycSymPreviewFacets
    {
        /// <summary>
        /// Flags are combined with bitwise OR; ALL is 0x000F, the four single bits 1, 2, 4 and 8
        /// together.
        /// </summary>
        ANS_CYCSYM_PREVIEW_NONE = 0x0000,
        ANS_CYCSYM_PREVIEW_TOP = 0x0001,
        ANS_CYCSYM_PREVIEW_BOTTOM = 0x0002,
        ANS_CYCSYM_PREVIEW_OUTER = 0x0004,
        ANS_CYCSYM_PREVIEW_ARC = 0x0008,
        ANS_CYCSYM_PREVIEW_ALL = 0x000F,
    }
}
