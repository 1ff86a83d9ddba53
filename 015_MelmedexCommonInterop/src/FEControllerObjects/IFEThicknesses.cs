/*
 * Declares the COM dual interface of a collection of IFEThickness objects. Through it, managed
 * code can read a count, look entries up by index or by id, add, remove and clear entries, and get
 * further IFEThicknesses collections back from it. The runtime callable wrapper forwards every
 * call to the COM object behind it, and no logic runs in managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// Members of a ComImport interface map to vtable slots in declaration order, so reordering,
    /// inserting or removing members here sends calls to the wrong slots. The Guid and each DispId
    /// must match the server's own definition of the interface.
    /// </summary>
    [ComImport]
    [Guid("f225de24-e428-4bec-b2c9-b52193dbd0b4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEThicknesses
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEThicknesses get_AllEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int get_IndexOf([In][MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEThickness get_Item([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEThickness get_ItemById([In] int lId);

        [DispId(6)]
        IFEThicknesses Grouped { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IFEThickness pIFEThickness);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEThickness GetThicknessObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Remove([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void RemoveById([In] int lId);
    }
}
