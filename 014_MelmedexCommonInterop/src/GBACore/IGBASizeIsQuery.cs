/*
 * Declares an unmanaged COM query interface that holds a size value, a tolerance and an integer
 * dimension, and is walked by a visitor through Accept.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("6a335848-63d1-42c8-bf3c-c31664b653c3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGBASizeIsQuery : IGBAQuery
    {
        /// <summary>
        /// A ComImport interface does not inherit its base's vtable slots, so IGBAQuery's Accept is
        /// repeated here first to keep the slot layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// Each property takes two slots, get then set, in the order declared.
        /// </summary>
        [DispId(1)]
        double Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }

        [DispId(2)]
        double Tolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }

        [DispId(3)]
        int Dimension { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
    }
}
