using System;
using System.Runtime.InteropServices;

namespace DxWrapper.Generic
{
    public unsafe partial class GraphicsBuffer<T>
    {
        /// <summary>
        /// The element Write puts its value at next.
        /// </summary>
        int m_position;

        /// <summary>
        /// A buffer of count elements of T over locked memory (VertexBuffer.Lock&lt;T&gt;); the memory stays the
        /// buffer's owner's.
        /// </summary>
        internal GraphicsBuffer(void* data, int count)
            : base(data, count * Marshal.SizeOf(typeof(T)), 0)
        {
        }

        /// <summary>
        /// True when the memory is the buffer's own, from the base's AllocHGlobal (freed with FreeHGlobal).
        /// </summary>
        bool m_ownHGlobal;

        /// <summary>
        /// A buffer of count elements of T in memory of its own, freed when disposed.
        /// </summary>
        public GraphicsBuffer(int count)
            : base(count * Marshal.SizeOf(typeof(T)))
        {
            m_ownHGlobal = true;
        }

        /// <summary>
        /// The element at index (counted in elements of T from the start).
        /// </summary>
        public T this[int index]
        {
            get { return (T)Marshal.PtrToStructure(new IntPtr((byte*)m_ptData + index * Marshal.SizeOf(typeof(T))), typeof(T)); }
            set { Marshal.StructureToPtr(value, new IntPtr((byte*)m_ptData + index * Marshal.SizeOf(typeof(T))), false); }
        }

        /// <summary>
        /// Writes the values one after another from the write position and moves past them.
        /// </summary>
        public void Write(T[] values)
        {
            foreach (T value in values)
            {
                Write(value);
            }
        }

        /// <summary>
        /// Writes value at the write position and moves past it.
        /// </summary>
        public void Write(T value)
        {
            Marshal.StructureToPtr(value, new IntPtr((byte*)m_ptData + m_position * Marshal.SizeOf(typeof(T))), false);
            m_position++;
        }
    }
}
