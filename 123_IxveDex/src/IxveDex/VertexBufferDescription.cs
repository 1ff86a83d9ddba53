/*
 * Plain vertex buffer description: the index buffer record's five fields plus VertexFormat; all
 * zero by default.
 */
using System;

namespace DxWrapper
{
    namespace Direct3D
    {
        public struct VertexBufferDescription
        {
            public Format Format;
            public ResourceType Type;
            public Usage Usage;
            public Pool MemoryPool;
            public int Size;
            public VertexFormats VertexFormat;
        }
    }
}
