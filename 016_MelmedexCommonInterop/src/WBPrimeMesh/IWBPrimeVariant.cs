/*
 * Declares a COM value holder with paired Set and Get calls that pass a boolean, integer, double,
 * string, or a collection of integers, doubles or strings across the interop boundary, along with
 * calls for units and the data type. Each call is dispatched through the native vtable in
 * declaration order, so members must stay in that order.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    /// <summary>
    /// Attribute order has no effect; the Guid is the IID used when an object is cast to this
    /// interface.
    /// </summary>
    [ComImport()]
    [Guid("a2e528c5-2081-42dd-b90d-66e291190cf1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPrimeVariant
    {
        /// <summary>
        /// Clear takes the first vtable slot after IUnknown's three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDataType([Out] out global::Melmedex.Common.Interop.DSObjectTypes.EngineeringModtaldeNorntDataType pDataType);
        /// <summary>
        /// _value is marshaled as a VARIANT_BOOL, so true is sent as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBoolean([In] bool _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBoolean([Out] out bool pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetInteger([In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInteger([Out] out int pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFloatingPoint([In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFloatingPoint([Out] out double pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetString([MarshalAs(UnmanagedType.BStr), In] string _value);
        /// <summary>
        /// The returned BSTR is copied into a new managed string and then freed by the marshaler,
        /// so later native changes do not affect the caller's string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetString([MarshalAs(UnmanagedType.BStr)] out string pValue);
        /// <summary>
        /// The collection is passed as an interface pointer rather than copied element by element,
        /// so the native side receives a reference to the caller's collection object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIntegerArray(
               [MarshalAs(UnmanagedType.Interface), In] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pIntColl);
        /// <summary>
        /// The returned collection pointer is wrapped in a runtime-callable wrapper, and a null
        /// pointer comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetIntegerArray();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFloatingPointArray(
               [MarshalAs(UnmanagedType.Interface), In] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubleColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetFloatingPointArray();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStringArray(
               [MarshalAs(UnmanagedType.Interface), In] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pBSTRColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetStringArray();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasUnits([Out] out bool pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUnits([MarshalAs(UnmanagedType.BStr), In] string _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnits([MarshalAs(UnmanagedType.BStr)] out string pValue);
        /// <summary>
        /// units crosses as a BSTR that is allocated for the call and freed afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertToUnits([MarshalAs(UnmanagedType.BStr), In] string units);
    }
}
