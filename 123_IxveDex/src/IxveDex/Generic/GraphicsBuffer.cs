using System.Runtime.InteropServices;

namespace DxWrapper.Generic
{
    static unsafe class GraphicsBufferNative
    {
        /// <summary>
        /// The memory must come from the same C runtime allocator, otherwise freeing it corrupts
        /// the heap. (A generic class cannot hold the import, so GraphicsBuffer&lt;T&gt; calls it here.)
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void free(void* ptr);
    }

    /// <summary>
    /// Releases the native data when disposed, but only when the base marks it as owned through
    /// m_free.
    /// </summary>
    public unsafe partial class GraphicsBuffer<T> : DxWrapper.GraphicsBuffer
        where T : struct //必须一个结构
    {
        void DisposeManaged() { FreeData(); }
        void FreeData()
        {
            if (m_ptData != null)
            {
                if (m_ownHGlobal)
                {
                    Marshal.FreeHGlobal(new System.IntPtr(m_ptData));
                }
                else if (m_free)
                {
                    GraphicsBufferNative.free(m_ptData);
                }
                // Clearing the pointer makes a second dispose do nothing and avoids a double free.
                m_ptData = null;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures the base dispose still runs if freeing throws.
                try   { DisposeManaged(); } finally
                { base.Dispose(true ); }
            }
            else
            try   { FreeData(); } finally
            { base.Dispose(false); }
        }
    }
}
