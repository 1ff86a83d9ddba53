/*
 * Declares a dual COM collection of IFEJointProperties objects. Lookups work both by position
 * (get_Item and get_IndexOf) and by id (get_ItemById and GetJointPropertiesObj). get_AllEqualTo
 * and Grouped return their results as further IFEJointPropertiesSet objects, so those results
 * support the same members again.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("bc65400a-936e-4bc5-9db0-26f5ae26131b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEJointPropertiesSet
    {
        /// <summary>
        /// The result is itself a set, so Count, get_Item or Grouped can be applied to it in turn.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        IFEJointPropertiesSet get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);

        [DispId(2)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        IFEJointPropertiesSet Grouped
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Returns a position usable with get_Item, not an id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
        /// <summary>
        /// lIndex is a position in the set, distinct from the lId taken by get_ItemById and
        /// GetJointPropertiesObj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        IFEJointProperties get_Item([In] int lIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        IFEJointProperties get_ItemById([In] int lId);
        /// <summary>
        /// Unlike IFEImportedStresses.Add, no id is passed here; IFEJointProperties carries its own
        /// Id property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Clear();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        IFEJointProperties GetJointPropertiesObj([In] int lId);
    }
}
