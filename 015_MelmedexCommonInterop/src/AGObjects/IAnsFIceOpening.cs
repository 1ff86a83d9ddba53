/*
 * Binds managed code to a COM dual interface with its own GUID. It carries the same Name, State,
 * NumChildren and 101 to 115 methods as the grille interface in this namespace, plus a read-only
 * EntitySelection, but declares no Preview or ProcessSelection. Calls have no managed body and go
 * through the object's vtable or IDispatch.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface ID queried when a COM object is cast to this interface. If the
    /// object does not answer to it, the cast throws InvalidCastException.
    /// </summary>
    [Guid("21B7DA22-2181-46DC-A28D-E77F007CD8E8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAnsFIceOpening
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        Common.Interop.agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        /// <summary>
        /// EntitySelection takes DispId 4 here, while the grille interface gives it 5. Ids belong
        /// to each interface and cannot be copied across from another one.
        /// </summary>
        [DispId(4)]
        int EntitySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// These methods return raw int values, not bool. The shown code fixes no mapping to true
        /// or false, so callers must compare the number themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        int FeatureType();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isDeleteable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isSuppressible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isSuppressed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        int getChange();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void setChange([In] int change);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isEditable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        int isApplyCancel([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isCheckable([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int probGeomPresent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// The order of attributes on a member, as here and on GetIcon, has no effect. Only member
        /// order and the DispId values matter to the binding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);
    }
}
