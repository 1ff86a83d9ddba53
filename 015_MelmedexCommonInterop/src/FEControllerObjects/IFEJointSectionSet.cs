/*
 * Declares a dual COM collection of IFEJointSection objects. It is read by position with get_Item
 * and get_IndexOf, or by id with get_ItemById and GetJointSectionObj, and filled with Add and
 * emptied with Clear.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("13c50f58-d9de-4378-80ec-89b11335dc46")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEJointSectionSet
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Returns a position usable with get_Item, not the section's Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEJointSection pIFEJointSection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEJointSection get_Item([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEJointSection get_ItemById([In] int lId);
        /// <summary>
        /// Add takes only the section, which carries its own Id property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEJointSection pIFEJointSection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear();
        /// <summary>
        /// This has the same signature as get_ItemById but its own DispId 7, so late-bound callers
        /// reach the two as separate members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IFEJointSection GetJointSectionObj([In] int lId);
    }
}
