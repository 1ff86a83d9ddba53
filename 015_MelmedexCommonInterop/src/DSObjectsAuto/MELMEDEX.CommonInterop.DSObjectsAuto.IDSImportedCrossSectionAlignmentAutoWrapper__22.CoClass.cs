/*
 * Declares a second COM class that can be created directly and implements only
 * IDSWorksheetRowDataAuto, the interface get_RowData returns in the collection class above. Its
 * members read and write individual cells by int column index and report per-row flags, counts and
 * collections. Every member is an extern with no managed body, so all state and any range checks
 * live in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the class identifier COM uses when `new` creates this object. Unlike the
    /// collection class, none of these members carries a DispId attribute.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("19279a82-ba0f-46c0-a2f6-29e0ddd655b7")]
    public class _DSImportedCrossSectionAlignmentClass : IDSWorksheetRowDataAuto
    {
        /// <summary>
        /// iColumn is passed unchanged, and the BSTR result is copied into a managed string.
        /// GetValue takes the same kind of column index but returns a VARIANT instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DataAsString([global::System.Runtime.InteropServices.In()] int iColumn);
        
        /// <summary>
        /// item and parent are the same pair of ints that Promote and Create take on the collection
        /// class. The bool comes back as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanPromoteOrCreate([global::System.Runtime.InteropServices.In()] int item, [global::System.Runtime.InteropServices.In()] int parent);
        
        /// <summary>
        /// The result is an IDispatch pointer typed as object, so callers cast it or use dynamic to
        /// reach its members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([global::System.Runtime.InteropServices.In()] int item);
        
        /// <summary>
        /// IsChecked reads and writes a VARIANT_BOOL with no managed state.
        /// GetIsCheckedForEnvironment below takes a uint envId instead and has no setter
        /// counterpart.
        /// </summary>
        public virtual extern bool IsChecked
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// get_Type and get_EditColumnStringType return a bare uint with no enum. Their values can
        /// only be read against the COM side's own definitions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_Type([global::System.Runtime.InteropServices.In()] int iCol);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsValid([global::System.Runtime.InteropServices.In()] int iCol);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([global::System.Runtime.InteropServices.In()] int iCol);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_EditColumnStringType([global::System.Runtime.InteropServices.In()] int iCol, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);
        
        /// <summary>
        /// Takes a column plus an int index and returns a VARIANT. Nothing here ties that index to
        /// positions in the get_EditColumnStrings collection for the same column.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([global::System.Runtime.InteropServices.In()] int iCol, [global::System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// GetValue and SetValue move one cell as a VARIANT. For example, SetValue(2, 3.5) sends
        /// VT_R8 for column 2 and SetValue(2, "3.5") sends VT_BSTR. GetValue unboxes whatever the
        /// COM side returns, so VT_I4 becomes int and VT_EMPTY becomes null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetValue([global::System.Runtime.InteropServices.In()] int iCol);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([global::System.Runtime.InteropServices.In()] int iCol, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);
        
        public virtual extern int Color
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern int NumberOfSubsets
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AffectedProtos has only a getter and comes back as an IAnsIntColl interface pointer,
        /// read through that collection's members.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// envId is unsigned, so a negative value cannot be passed. The bool result comes back as a
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsCheckedForEnvironment([global::System.Runtime.InteropServices.In()] uint envId);
        
        public virtual extern int ID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern int Row
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
