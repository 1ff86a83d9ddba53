/*
 * COM interface that exposes three replaceable parts of a model: its mesh container, its
 * property-to-element assignments and its mesh component enumerator. Each part is a read-write
 * property whose getter and setter fill separate vtable slots, getter first, in declaration order.
 * Members must not be reordered or removed unless the native interface changes the same way.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8b3048c2-2de5-47ea-b173-a7ed191e5ef0")]
public interface IModelDataProviderCOM
{
    IMeshContainerCOM MeshContainer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.Interface)]
        [param: In] set;
    }

    IModelPropertyElementAssignmentsCOM ModelPropertyElementAssignments
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.Interface)]
        [param: In] set;
    }

    IMeshComponentEnumeratorCOM MeshComponentEnumerator
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.Interface)]
        [param: In] set;
    }

}
