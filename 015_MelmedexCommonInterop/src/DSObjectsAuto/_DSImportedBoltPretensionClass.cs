/*
 * Wraps a COM coclass exposed through IDSWorksheetRowDataAuto, whose members are all extern and
 * forwarded by the runtime to the COM object. No member here carries a DispId attribute.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;

    using IntPtr = System.IntPtr;

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9A2AF523-501F-4B2E-AAF0-AD723CC074CA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _DSImportedBoltPretensionClass : IDSWorksheetRowDataAuto
    {
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([In] int item);

        public virtual extern bool IsChecked { get; [param: In] set; }

        public virtual extern bool get_IsValid([In] int iCol);
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([In] int iCol);
        public virtual extern uint get_EditColumnStringType([In] int iCol, [In, MarshalAs(UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// SetValue takes the value as a VARIANT (UnmanagedType.Struct on object), keyed by a
        /// column index. So any type the COM side accepts in a VARIANT can be passed, and GetValue
        /// and get_EditColumnValue return values the same way.
        /// </summary>
        public virtual extern void SetValue([In] int iCol, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);

        /// <summary>
        /// AffectedProtos and get_EditColumnStrings return typed collection interfaces rather than
        /// IDispatch, so calls on the results go through those interfaces directly.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);
        public virtual extern uint get_Type([In] int iCol);

        public virtual extern int Row { get; }
        public virtual extern int ID { get; }

        public virtual extern int NumberOfSubsets { get; }

        public virtual extern int Color { get; }

        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);

        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DataAsString([In] int iColumn);
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue([In] int iCol);
    }
}
