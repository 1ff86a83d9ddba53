/*
 * Gives managed code a COM class, identified by its Guid, that implements only
 * IDSWorksheetRowDataAuto, the per-row view returned by a worksheet's get_RowData. Every member is
 * virtual extern with InternalCall, so each call goes to the COM object with its arguments
 * marshalled as declared. Column reads such as get_DataAsString, get_Type and get_IsValid each
 * take the column as an int and each makes a separate round trip.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this CLSID means a new expression activates the object through COM, and
    /// ClassInterfaceType.None means no class interface is generated.
    /// </summary>
    [Guid("cdbe389a-2923-4be3-8d82-e0217ac81737"), TypeLibType(2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _DSImportedElementOrientationClass : IDSWorksheetRowDataAuto
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DataAsString([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([In] int item);
        public virtual extern bool IsChecked
        {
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
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl get_EditColumnStrings([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_EditColumnStringType([In] int iCol, [In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        /// <summary>
        /// get_EditColumnValue, GetValue and SetValue exchange values as VARIANTs through
        /// UnmanagedType.Struct, so a value such as a double or a string arrives boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] int iCol, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        /// <summary>
        /// Color, NumberOfSubsets, AffectedProtos, ID and Row are read-only, and no member of this
        /// class carries a DispId attribute.
        /// </summary>
        public virtual extern int Color { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int NumberOfSubsets { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern IAnsIntColl AffectedProtos { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Takes an unsigned environment id, unlike IsChecked, which has no argument and also has a
        /// setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int Row { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
