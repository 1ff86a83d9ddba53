using System;

namespace DxWrapper
{
    /// <summary>
    /// A block of vertex, index or pixel data: memory of its own (freed when disposed) or a locked buffer's or
    /// surface's memory (not owned, valid while locked). Size is in bytes; Pitch is a locked surface's row length.
    /// </summary>
    public unsafe class GraphicsBuffer : IDisposable
    {
        internal void* m_ptData;
        internal bool m_free;
        public readonly int Size;
        public readonly int Pitch;

        protected GraphicsBuffer()
        {
        }

        public GraphicsBuffer(int size)
        {
            m_ptData = (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            m_free = true;
            Size = size;
        }

        internal GraphicsBuffer(void* ptData, int size, int pitch)
        {
            m_ptData = ptData;
            Size = size;
            Pitch = pitch;
        }

        public void* Data => m_ptData;

        public IntPtr DataBuffer => new IntPtr(m_ptData);

        public void SetData<T>(int index, T value) where T : unmanaged
        {
            ((T*)m_ptData)[index] = value;
        }

        /// <summary>
        /// Copies size bytes from the start of source to the start of this buffer.
        /// </summary>
        public void Write(GraphicsBuffer source, int size)
        {
            Buffer.MemoryCopy(source.m_ptData, m_ptData, size, size);
        }

        /// <summary>
        /// Copies size bytes from the start of this buffer into data (no more than data holds).
        /// </summary>
        public void Read<T>(T[] data, int size) where T : unmanaged
        {
            fixed (T* target = data)
            {
                Buffer.MemoryCopy(m_ptData, target, data.Length * sizeof(T), Math.Min(size, data.Length * sizeof(T)));
            }
        }

        public void Write<T>(T[] data) where T : unmanaged
        {
            Write(data, data.Length);
        }

        public void Write<T>(T[] data, int count) where T : unmanaged
        {
            fixed (T* source = data)
            {
                Buffer.MemoryCopy(source, m_ptData, count * sizeof(T), count * sizeof(T));
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_free && m_ptData != null)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr(m_ptData));
            }
            m_ptData = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public unsafe class GraphicsBufferPosition
    {
        public CustomVertex.PositionOnly* m_ptData;

        public CustomVertex.PositionOnly this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }

        /// <summary>
        /// Copies the vertices to the start of the locked buffer.
        /// </summary>
        public void Write(CustomVertex.PositionOnly[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                m_ptData[i] = data[i];
            }
        }
    }
    public unsafe class GraphicsBufferPositionNormal
    {
        public CustomVertex.PositionNormal* m_ptData;

        public CustomVertex.PositionNormal this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferPositionNormalTextured
    {
        public CustomVertex.PositionNormalTextured* m_ptData;

        public CustomVertex.PositionNormalTextured this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferPositionNormalColored
    {
        public CustomVertex.PositionNormalColored* m_ptData;

        public CustomVertex.PositionNormalColored this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferPositionTextured
    {
        public CustomVertex.PositionTextured* m_ptData;

        public CustomVertex.PositionTextured this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }

        /// <summary>
        /// Copies the vertices to the start of the locked buffer.
        /// </summary>
        public void Write(CustomVertex.PositionTextured[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                m_ptData[i] = data[i];
            }
        }
    }
    public unsafe class GraphicsBufferPositionTextured4
    {
        public CustomVertex.PositionTextured4* m_ptData;

        public CustomVertex.PositionTextured4 this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferPositionColored
    {
        public CustomVertex.PositionColored* m_ptData;

        public CustomVertex.PositionColored this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }

        /// <summary>
        /// Copies the vertices to the start of the locked buffer.
        /// </summary>
        public void Write(CustomVertex.PositionColored[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                m_ptData[i] = data[i];
            }
        }
    }
    public unsafe class GraphicsBufferPositionIndexed
    {
        public CustomVertex.PositionIndexed* m_ptData;

        public CustomVertex.PositionIndexed this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferTransformedColored
    {
        public CustomVertex.TransformedColored* m_ptData;

        public CustomVertex.TransformedColored this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }

        /// <summary>
        /// Copies the vertices to the start of the locked buffer.
        /// </summary>
        public void Write(CustomVertex.TransformedColored[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                m_ptData[i] = data[i];
            }
        }
    }
    public unsafe class GraphicsBufferTransformedColoredTextured
    {
        public CustomVertex.TransformedColoredTextured* m_ptData;

        public CustomVertex.TransformedColoredTextured this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferPositionColoredIndexed
    {
        public CustomVertex.PositionColoredIndexed* m_ptData;

        public CustomVertex.PositionColoredIndexed this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }

        /// <summary>
        /// Copies the vertices to the start of the locked buffer.
        /// </summary>
        public void Write(CustomVertex.PositionColoredIndexed[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                m_ptData[i] = data[i];
            }
        }
    }
    public unsafe class GraphicsBufferTransformedTextured
    {
        public CustomVertex.TransformedTextured* m_ptData;

        public CustomVertex.TransformedTextured this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe class GraphicsBufferPosDixDiyClrFlipSize
    {
        public CustomVertex.PosDixDiyClrFlipSize* m_ptData;

        public CustomVertex.PosDixDiyClrFlipSize this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    /// <summary>
    /// The pitch is the row length in bytes as reported when the surface is locked, and it can
    /// exceed width times element size because of padding.
    /// </summary>
    public unsafe struct GraphicsBufferR16
    {
        public readonly int Pitch;

        /// <summary>
        /// The pointer is not owned, so it stays valid only while the surface remains locked.
        /// </summary>
        Int16* m_ptData;
        public GraphicsBufferR16(Int16* ptData, int pitch)
        {
            m_ptData = ptData; Pitch = pitch;
        }

        /// <summary>
        /// The index-th texel from the start (a row is Pitch bytes).
        /// </summary>
        public Int16 this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    public unsafe struct GraphicsBufferR32
    {
        public readonly int Pitch;

        Single* m_ptData;
        public GraphicsBufferR32(Single* ptData, int pitch)
        {
            m_ptData = ptData; Pitch = pitch;
        }

        /// <summary>
        /// The index-th texel from the start (a row is Pitch bytes).
        /// </summary>
        public Single this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    /// <summary>
    /// Field order matches the G32R32 surface layout, with green stored first.
    /// </summary>
    public struct GreenRedPair
    {
        public Single Green;
        public Single Red;

        public override string ToString()
        {
            return string.Format("G: {0}, R: {1}", Green, Red);
        }
    }
    /// <summary>
    /// Each texel is 8 bytes, made up of two 32-bit floats.
    /// </summary>
    public unsafe struct GraphicsBufferG32R32
    {
        public readonly int Pitch;

        GreenRedPair* m_ptData;
        public GraphicsBufferG32R32(GreenRedPair* ptData, int pitch)
        {
            m_ptData = ptData; Pitch = pitch;
        }

        /// <summary>
        /// The index-th texel from the start (a row is Pitch bytes).
        /// </summary>
        public GreenRedPair this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }
    }
    /// <summary>
    /// Byte order in memory is red, green, blue, alpha, so it must match the locked surface format.
    /// </summary>
    public struct RGBA
    {
        public byte Red;
        public byte Green;
        public byte Blue;
        public byte Alpha;

        public override string ToString()
        {
            return string.Format("R: {0}, G: {1}, B: {2}, A: {3}", Red, Green, Blue, Alpha);
        }
    }
    public unsafe struct GraphicsBufferRGBA
    {
        public readonly int Pitch;

        RGBA* m_ptData;
        public GraphicsBufferRGBA(RGBA* ptData, int pitch)
        {
            m_ptData = ptData; Pitch = pitch;
        }

        /// <summary>
        /// The index-th texel from the start (a row is Pitch bytes).
        /// </summary>
        public RGBA this[int index]
        {
            get { return m_ptData[index]; }
            set { m_ptData[index] = value; }
        }

        /// <summary>
        /// The same over a pointer as IntPtr (IntPtr.Zero: no pixels).
        /// </summary>
        public GraphicsBufferRGBA(IntPtr ptData, int pitch) : this((RGBA*)ptData, pitch)
        {
        }
    }
}
