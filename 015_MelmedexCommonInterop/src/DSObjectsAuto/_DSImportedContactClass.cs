/*
 * Declares a managed wrapper for a COM class that implements only IDSWorksheetRowDataAuto, the
 * interface returned by get_RowData on the collection wrapper. Every member is an extern
 * InternalCall stub that forwards to the native object. Column data is addressed by an int column
 * index and can be read as a string through get_DataAsString or as a VARIANT through GetValue.
 * SetValue writes a column value back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3b1569c4-d128-480f-bba4-80d0d3beb972")]
    [ComImport]
    public class _DSImportedContactClass : IDSWorksheetRowDataAuto
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DataAsString([In] int iColumn);

        /// <summary>
        /// Takes the same item and parent pair that the collection's Promote and Create accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);

        /// <summary>
        /// Returns an IDispatch object for the given item, typed `object`, so callers must cast it
        /// before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([In] int item);

        public virtual extern bool IsChecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// get_Type and get_EditColumnStringType return uint values whose meaning is defined on the
        /// native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_Type([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsValid([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl get_EditColumnStrings([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_EditColumnStringType([In] int iCol, [In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// Takes a column and an index and returns a VARIANT converted to `object`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue([In] int iCol);

        /// <summary>
        /// vtVal is marshaled as a VARIANT, in the same way that GetValue returns one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] int iCol, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

        public virtual extern int Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int NumberOfSubsets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern IAnsIntColl AffectedProtos
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The environment id is a uint, unlike the int IDs used elsewhere in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);

        /// <summary>
        /// ID and Row are read-only ints with no DispId attribute.
        /// </summary>
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int Row
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
