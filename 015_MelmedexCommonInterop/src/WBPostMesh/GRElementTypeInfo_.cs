/*
 * Eight integer counts and codes, plus m_pNodes, a raw native pointer that the garbage collector
 * neither tracks nor frees.
 */
using System;

namespace Melmedex.Common.Interop.WBPostMesh {
    public struct GRElementTypeInfo_ {
        public int m_etypeNum;
        public int m_numElems;
        public int m_iShape;
        public int m_iOrder;
        public int m_iShell;
        public int m_iStiff;
        public int m_iElem;
        public int m_numNPerE;
        public IntPtr m_pNodes;
    }
}
