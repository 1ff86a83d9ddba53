/*
 * Declares a runtime-callable proxy for a memory-statistics COM coclass, and each of its members
 * is an extern call that takes a process ID as an unsigned 32-bit value. Apart from the page fault
 * count, every result is an IntPtr, which is pointer-sized: 32 bits in an x86 process and 64 bits
 * in an x64 one. Reading the results with ToInt64 keeps the code portable across both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBUtils
{
    [Guid("1003c6c3-7dd9-45ee-bb56-003a52ead810")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _WBMemoryHelperClass : IWBMemoryHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern uint GetPageFaultCount([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern IntPtr GetPeakWorkingSetSize([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern IntPtr GetWorkingSetSize([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern IntPtr GetQuotaPeakPagedPoolUsage([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern IntPtr GetQuotaPagedPoolUsage([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern IntPtr GetQuotaPeakNonPagedPoolUsage([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern IntPtr GetQuotaNonPagedPoolUsage([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern IntPtr GetPagefileUsage([In] uint dwProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern IntPtr GetPeakPagefileUsage([In] uint dwProcessId);
        /// <summary>
        /// This result is also an IntPtr, so the same pointer-size width applies even though the
        /// name suggests a megabyte count, and callers should widen it with ToInt64 before doing
        /// arithmetic on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern IntPtr GetPagefileUsageMB([In] uint dwProcessId);
    }
}
