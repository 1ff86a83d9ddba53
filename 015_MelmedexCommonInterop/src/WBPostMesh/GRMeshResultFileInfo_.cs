/*
 * Mesh counts, two raw pointers and four nested info structs embedded by value, so each nested
 * struct adds its full size and the field order sets the native layout.
 */
using System;

namespace Melmedex.Common.Interop.WBPostMesh {
    public struct GRMeshResultFileInfo_ {
        public int m_modTime;
        public int m_iMeshIdentifier;
        public int m_numNodes;
        public int m_numElements;
        public int m_numElementTypes;
        public int m_numMaterials;
        public int m_numSectionData;
        public IntPtr m_pNodeIDs;
        public IntPtr m_pNodeXYZs;
        public GRElementTypeInfo_ m_pGRElementTypeInfo;
        public GRElementInfo_ m_pGRElementInfo;
        public GRMaterialBodyInfo_ m_pGRMaterialBodyInfo;
        public GRSectionDataInfo_ m_pGRSectionDataInfo;
    }
}
