/*
 * Declares a dual COM interface with four read-only values: an attributes object, a category and a
 * name as BSTRs, and an integer priority.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("ba4451c6-7d08-4b8d-a441-e5a43eebb25d")]
    public interface IAnsMetaProperty
    {
        /// <summary>
        /// Attributes comes back as a plain object marshaled from IDispatch, so callers must cast
        /// it or call it late-bound.
        /// </summary>
        [DispId(1)]
        object Attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(2)]
        string Category { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        int Priority { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
    }
}
