/*
 * Two integers plus m_pSectionData, a raw pointer that the runtime does not manage.
 */
using System;

namespace Melmedex.Common.Interop.WBPostMesh {
    public struct GRSectionDataInfo_ {
        public int m_rtypeNum;
        public int m_numSectionData;
        public IntPtr m_pSectionData;
    }
}
