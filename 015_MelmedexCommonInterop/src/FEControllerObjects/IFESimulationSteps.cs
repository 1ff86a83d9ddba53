/*
 * Wraps a native COM collection of IFESimulationStep objects, read by position with get_Item or by
 * identifier with get_ItemById, and changed through Add and Clear.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("2be7df6f-c089-40e0-8be7-7fbe471b3012"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFESimulationSteps
    {
        /// <summary>
        /// Each read of Count is a call into the native collection, as with every member here;
        /// nothing is cached on the managed side.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFESimulationStep get_Item([In] int lIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFESimulationStep get_ItemById([In] int lId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFESimulationStep pIFESimulationStep);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
