/*
 * Wraps a native mapping validation object over COM. It yields point coordinates with values for
 * display, a skinned element mesh with per-node data, and the skin itself as IDispatch objects.
 * DisplayInParent takes a one-byte flag, and UpdateAfterResume takes no arguments.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("d15d5fd1-d6e4-4347-a965-72f4772ff5cb"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSMappingValidation
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDisplayData([MarshalAs(UnmanagedType.Interface)] out IAnsXYZColl ppXYZs, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateAfterResume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisplayInParent([In] sbyte _value);
        /// <summary>
        /// Returns the whole mesh in one call as parallel integer and double collections, plus an
        /// int data type. All parameters are out, so nothing needs to be initialized beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSkinData([MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemTypes, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodesPerElement, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppXYZs, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppVariableData, out int pDataType);

        /// <summary>
        /// Property getters take vtable slots after the methods in declaration order, so Skin and
        /// then SkinCopy must stay last and in this order.
        /// </summary>
        object Skin
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        object SkinCopy
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
