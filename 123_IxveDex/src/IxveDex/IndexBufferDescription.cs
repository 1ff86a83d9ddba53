/*
 * Plain data record describing an index buffer; nothing validates fields, and a default instance
 * holds all zeros.
 */
using System;

namespace DxWrapper
{
    namespace Direct3D
    {
        public struct IndexBufferDescription
        {
            public Format Format;
            public ResourceType Type;
            public Usage Usage;
            public Pool MemoryPool;
            public int Size;
        }
    }
}
