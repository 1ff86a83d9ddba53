/*
 * Declares the managed view of a shaft feature object owned by a COM server, exposing its name,
 * base plane, file name, units and flags. It also carries calls that parse a shaft file, set a new
 * path and refresh from it. All members go straight to the server through the dual interface, by
 * vtable slot or DispId, with strings marshaled as BSTRs and no managed logic of their own.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member order fixes the vtable slots used by early-bound callers, so members must stay in
    /// this order even where their DispIds skip values.
    /// </summary>
    [ComImport]
    [Guid("E3468CED-264B-4F64-8E87-0D827482047D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsShaft
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BasePlane is read-only and typed as a string here, while PutBasePlane, the only member
        /// taking a base object, passes an IDispatch instead.
        /// </summary>
        [DispId(2)]
        string BasePlane { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        string FileName { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Units is a plain int rather than an enum, so any value is passed to the server
        /// unchecked.
        /// </summary>
        [DispId(4)]
        int Units { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(5)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Refresh is a property, not a method, and is distinct from refreshFromPath and
        /// refreshForGen. Setting it is a single call with the enum value passed through unchecked.
        /// </summary>
        [DispId(6)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Refresh { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// DispIds here skip values: 0x6a jumps to 0x6c, 0x6d jumps to 0x72, and probGeomPresent
        /// sits at 0xc9. Copy each id exactly, since late-bound callers look members up by it.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        /// <summary>
        /// sel_Prop, like mode in ProcessSelection, is a bare int whose meaning lies with the
        /// server, and no managed check is made on it.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreData([In] int sel_Prop);
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        void PutBasePlane([MarshalAs(UnmanagedType.IDispatch), In] object BaseObj);
        /// <summary>
        /// filename is passed by value as an In BSTR, as is path in setNewPath, so the server
        /// cannot change the caller's string.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        void ParseShaftFile([MarshalAs(UnmanagedType.BStr), In] string filename);
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        void refreshFromPath();
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)]
        void setNewPath([MarshalAs(UnmanagedType.BStr), In] string path);
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall)]
        void getBaseObject();
        [DispId(0x87), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelection([In] int mode);
        [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall)]
        void refreshForGen();
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
    }
}
