/*
 * Declares a dual COM collection of IFEImportedStress objects keyed by an integer id that the
 * caller chooses. Add stores an object under that id. get_ItemById and GetStressObj fetch by id,
 * and RemoveById and Clear remove entries. Count, TensorsCount and getElementIds report on the
 * contents.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("074e03ed-c99b-43b2-9594-6ec5e258e5d2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEImportedStresses
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        IFEImportedStress get_ItemById([In] int lId);
        /// <summary>
        /// The id is passed separately because IFEImportedStress has no id member of its own to key
        /// the entry on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Add([In] int lId, [In, MarshalAs(UnmanagedType.Interface)] IFEImportedStress pIFEImportedStress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEImportedStress GetStressObj([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void RemoveById([In] int lId);
        /// <summary>
        /// ppElementIds is passed by ref as a single int, so the native side receives a pointer to
        /// that one managed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void getElementIds([In] ref int ppElementIds);

        [DispId(8)]
        int TensorsCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
    }
}
