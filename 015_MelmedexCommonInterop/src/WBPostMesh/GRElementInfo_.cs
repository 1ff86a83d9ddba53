/*
 * Six integer fields in the default sequential layout, so the field order fixes the native memory
 * layout.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    public struct GRElementInfo_ {
        public int m_etypeNum;
        public int m_mtypeNum;
        public int m_rtypeNum;
        public int m_iElem;
        public int m_elementID;
        public int m_etypeNum_original;
    }
}
