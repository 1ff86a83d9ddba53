/*
 * Declares a managed wrapper for the COM class whose CLSID is the Guid below; writing new
 * _DSImportedMaterialAssignmentClass() asks COM to create that class, and creation fails with an
 * exception unless COM can locate it. Every member is extern with InternalCall and has no body:
 * the runtime forwards each call to the COM object through IDSWorksheetRowDataAuto and converts
 * arguments and results as the MarshalAs attributes direct. No value is held on the managed side,
 * so each read goes to the COM object at the moment of the call. A failing HRESULT from any call
 * is raised as an exception rather than returned.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with ClassInterfaceType.None means no class interface is generated for this type,
    /// so the members are reached through IDSWorksheetRowDataAuto.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("28CD3231-6A6B-4C5D-A5AB-930A0271294A")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSImportedMaterialAssignmentClass : IDSWorksheetRowDataAuto
    {
        /// <summary>
        /// A getter with an argument stands for a parameterized property, which C# can only declare
        /// as a get_ method; the BSTR the COM object returns is turned into a managed string by the
        /// marshaler, and a null BSTR arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_DataAsString([System.Runtime.InteropServices.In] System.Int32 iColumn);

        /// <summary>
        /// Takes the same item and parent pair that the collection's Promote and Create receive
        /// along with a row set, and answers with a Boolean for this single row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_CanPromoteOrCreate([System.Runtime.InteropServices.In] System.Int32 item, [System.Runtime.InteropServices.In] System.Int32 parent);
        
        /// <summary>
        /// The IDispatch pointer comes back as an object wrapper, and a null pointer comes back as
        /// null; casting the wrapper to an interface sends QueryInterface to the COM object and
        /// throws InvalidCastException when that interface is not supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object get_Promoted([System.Runtime.InteropServices.In] System.Int32 item);

        /// <summary>
        /// Each accessor is a separate COM call, so a value read back after setting it is whatever
        /// the COM object reports at that moment.
        /// </summary>
        public virtual extern System.Boolean IsChecked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// The per-column type is returned as an unsigned 32-bit value, so a caller comparing it
        /// with signed constants needs a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.UInt32 get_Type([System.Runtime.InteropServices.In] System.Int32 iCol);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_IsValid([System.Runtime.InteropServices.In] System.Int32 iCol);

        /// <summary>
        /// The interface pointer is wrapped as IAnsBSTRColl for the given column;
        /// get_EditColumnStringType then takes one option string back to the COM object as a BSTR,
        /// and a null string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([System.Runtime.InteropServices.In] System.Int32 iCol);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.UInt32 get_EditColumnStringType([System.Runtime.InteropServices.In] System.Int32 iCol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsOption);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, which is converted by its
        /// type: VT_EMPTY becomes null, VT_I4 an int and VT_BSTR a string, so callers must test the
        /// runtime type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern System.Object get_EditColumnValue([System.Runtime.InteropServices.In] System.Int32 iCol, [System.Runtime.InteropServices.In] System.Int32 index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern System.Object GetValue([System.Runtime.InteropServices.In] System.Int32 iCol);

        /// <summary>
        /// The managed value is packed into a VARIANT by its runtime type, so SetValue(2, 3.5)
        /// sends VT_R8, a string sends VT_BSTR and null sends VT_EMPTY; whether the column accepts
        /// that type is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([System.Runtime.InteropServices.In] System.Int32 iCol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object vtVal);

        public virtual extern System.Int32 Color { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern System.Int32 NumberOfSubsets { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// Takes the environment id as UInt32 and returns a Boolean per environment, while
        /// IsChecked takes no environment argument at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean GetIsCheckedForEnvironment([System.Runtime.InteropServices.In] System.UInt32 envId);

        public virtual extern System.Int32 ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern System.Int32 Row { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
