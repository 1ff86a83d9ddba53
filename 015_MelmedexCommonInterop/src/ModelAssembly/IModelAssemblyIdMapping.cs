/*
 * A dual COM interface that translates old part, reference, node and element IDs to new ones,
 * either one at a time as uint values or as whole maps returned through native pointers.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("e81c9943-377a-4f79-8642-1c0837c099f4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IModelAssemblyIdMapping
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetNewPartId([In] uint iOldPartId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetNewReferenceId([In] uint iOldRefId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetNewNodeId([In] uint iOldNodeId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetNewElementId([In] uint iOldElementId);
        /// <summary>
        /// pNumIds, pOldIds and pNewIds are all out, so nothing needs setting before the call; the
        /// two IntPtr values are raw addresses the marshaler copies nothing from, and the same
        /// holds for the three calls below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPartIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRefIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNodeIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetElementIdMapAsArray(out int pNumIds, out IntPtr pOldIds, out IntPtr pNewIds);
    }
}
