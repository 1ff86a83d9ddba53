/*
 * Integer fields, two raw native pointers and an embedded GRMeshTypeInfo_ stored inline as an
 * int-sized enum, all in sequential layout.
 */
using System;

namespace Melmedex.Common.Interop.WBPostMesh {
    public struct GRMaterialBodyInfo_ {
        public int m_mtypeNum;
        public int m_bodyID;
        public int m_numElements;
        public int m_elemID_1;
        public int m_numRtype;
        public IntPtr m_pRtypeNum;
        public IntPtr m_pElements;
        public GRMeshTypeInfo_ m_meshType;
    }
}
