/*
 * Declares a managed wrapper for the COM class whose CLSID is the Guid below, with the same
 * members, in the same order and with the same marshaling, as _DSImportedMaterialAssignmentClass,
 * so the two differ only in which COM class new creates. Each member is an extern InternalCall
 * stub that the runtime routes through IDSWorksheetRowDataAuto, and no state is kept on the
 * managed side. Creation fails with an exception unless COM can locate the class, and any failing
 * HRESULT is thrown rather than returned.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for this type, and callers
    /// reach the members through IDSWorksheetRowDataAuto.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("05AE8CDA-9AAB-454F-B96A-DE4832D83630")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSImportedNodalPointClass : IDSWorksheetRowDataAuto
    {
        /// <summary>
        /// A get_ method with an argument is how C# exposes a parameterized property; the returned
        /// BSTR becomes a managed string, or null when the pointer is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_DataAsString([System.Runtime.InteropServices.In] System.Int32 iColumn);

        /// <summary>
        /// The item and parent pair is the one that the collection's Promote and Create take with a
        /// row set; this call asks about this one row only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_CanPromoteOrCreate([System.Runtime.InteropServices.In] System.Int32 item, [System.Runtime.InteropServices.In] System.Int32 parent);

        /// <summary>
        /// The result is an IDispatch wrapper or null, and casting it to an interface sends
        /// QueryInterface, which throws InvalidCastException when the interface is not supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object get_Promoted([System.Runtime.InteropServices.In] System.Int32 item);

        /// <summary>
        /// Reading and writing go to the COM object as separate calls, with no managed copy of the
        /// value in between.
        /// </summary>
        public virtual extern System.Boolean IsChecked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// The column type comes back unsigned, so comparing it with int constants needs a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.UInt32 get_Type([System.Runtime.InteropServices.In] System.Int32 iCol);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_IsValid([System.Runtime.InteropServices.In] System.Int32 iCol);

        /// <summary>
        /// Returns the column's edit strings as IAnsBSTRColl; get_EditColumnStringType passes one
        /// of those option strings back as a BSTR and returns an unsigned value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([System.Runtime.InteropServices.In] System.Int32 iCol);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.UInt32 get_EditColumnStringType([System.Runtime.InteropServices.In] System.Int32 iCol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsOption);

        /// <summary>
        /// The VARIANT result is converted by its variant type, so VT_EMPTY arrives as null, VT_I4
        /// as an int and VT_BSTR as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern System.Object get_EditColumnValue([System.Runtime.InteropServices.In] System.Int32 iCol, [System.Runtime.InteropServices.In] System.Int32 index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern System.Object GetValue([System.Runtime.InteropServices.In] System.Int32 iCol);

        /// <summary>
        /// The value is packed into a VARIANT by its runtime type, so SetValue(0, 5) sends VT_I4
        /// and a null value sends VT_EMPTY; the COM object decides whether the column accepts it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([System.Runtime.InteropServices.In] System.Int32 iCol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object vtVal);

        public virtual extern System.Int32 Color { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern System.Int32 NumberOfSubsets { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// The environment id is UInt32, unlike the Int32 column and row numbers used elsewhere on
        /// this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean GetIsCheckedForEnvironment([System.Runtime.InteropServices.In] System.UInt32 envId);

        public virtual extern System.Int32 ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern System.Int32 Row { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
