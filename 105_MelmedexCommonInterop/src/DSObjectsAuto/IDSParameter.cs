/*
 * Declares the managed view of a COM parameter object, so .NET code can read and write its
 * properties and invoke its operations through either vtable or IDispatch binding. Each member is
 * tied to one dispatch ID, and a property's getter and setter share that ID. Member order here
 * fixes the vtable slot order, so reordering or inserting members would misalign early-bound
 * calls. Strings cross the boundary as BSTRs and object-typed values as VARIANTs.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID makes the runtime query the native object for this interface ID
    /// when cast. The GUID must match the native definition, or the cast fails with
    /// InvalidCastException.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("d67c319b-e765-425b-a161-ef7f9b714c17")]
    public interface IDSParameter
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// Type is exposed as a raw pointer with no marshaling and is hidden from IntelliSense by
        /// EditorBrowsableState.Never. Callers get an unmanaged value and must interpret it
        /// themselves.
        /// </summary>
        [DispId(2), EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT in both directions, so a
        /// boxed number, string or null becomes the matching VARIANT type.
        /// </summary>
        [DispId(3)]
        object Value { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: MarshalAs(UnmanagedType.Struct), In] set; }
        [DispId(4)]
        int Active { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5)]
        double Min { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        [DispId(6)]
        double Max { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        [DispId(7)]
        int UnitSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(8)]
        int UnitType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
        [DispId(9)]
        int ParentID { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
        [DispId(10)]
        int Editable { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        [DispId(11)]
        string ParentName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(12)]
        int InterfacePropertyID { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }
        [DispId(13)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
        /// <summary>
        /// UnitString has only a getter, so assigning to it does not compile.
        /// </summary>
        [DispId(14)]
        string UnitString { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        /// <summary>
        /// These three methods take no arguments and return void in managed code. Because
        /// PreserveSig is not set, a failing HRESULT from the native side surfaces as a
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void ApplyParameter();
        /// <summary>
        /// Dispatch IDs switch to hex notation here. 0x10 is 16, continuing the sequence after 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void RestoreOldParameter();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void GetValueFromParent();
        [DispId(0x12)]
        string ReferesTo { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x13)]
        string UniqueID { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// DispId(20) equals 0x14, so it fits between 0x13 above and 0x15 below. The argument goes
        /// in as a VARIANT and the result comes back as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        string DisplayValue([In, MarshalAs(UnmanagedType.Struct)] object _var);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        object HistoryValue([In, MarshalAs(UnmanagedType.Struct)] object _var);
        [DispId(0x16)]
        string OrigValueListParent { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }
}
