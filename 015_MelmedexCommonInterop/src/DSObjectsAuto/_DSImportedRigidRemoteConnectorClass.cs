/*
 * Declares a managed wrapper for a COM class that exposes one worksheet row through
 * IDSWorksheetRowDataAuto. Every member is extern with InternalCall, so each call goes straight to
 * the COM object. Per-column members take an int column index that passes unchanged with no
 * managed bounds check. Values cross as VARIANTs or BSTRs, and no member here carries a DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {

    /// <summary>
    /// The attributes carry the same meaning as on the collection class: an imported COM class that
    /// can be created by its GUID, with no generated class interface.
    /// </summary>
    [ComImport()]
    [Guid("349ac79f-3879-4e66-838a-92a6a2d68e75")]
    [TypeLibType((short)2)]
    [ClassInterface((short)0)]
    public class _DSImportedRigidRemoteConnectorClass : IDSWorksheetRowDataAuto {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DataAsString([In] int iColumn);

        /// <summary>
        /// item and parent match the int arguments of Promote and Create in
        /// _DSImportedPremeshedBoltPretensionCollectionAutoClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([In] int item);

        public virtual extern bool IsChecked {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_Type([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsValid([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([In] int iCol);

        /// <summary>
        /// bsOption crosses as a BSTR, and the result is an unsigned code whose meaning rests with
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_EditColumnStringType([In] int iCol, [In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);

        /// <summary>
        /// GetValue and SetValue exchange the cell as a VARIANT, so the managed object's runtime
        /// type follows the VARIANT type the COM object returns or accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] int iCol, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

        public virtual extern int Color {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int NumberOfSubsets {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// envId is unsigned here, whereas the other indices in this class are signed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);

        public virtual extern int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int Row {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }

}
