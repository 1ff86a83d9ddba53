/*
 * Wraps a creatable COM object that holds one typed value: boolean, integer, double or string, or
 * a collection of integers, doubles or strings. Every method is an extern stub, and the runtime
 * forwards each call through IWBPrimeVariant to the native object, so no managed logic runs here.
 * The Set and Get methods come in pairs by kind, GetDataType reports an
 * EngineeringModtaldeNorntDataType, and the unit methods read, set, test and convert a units
 * string attached to the value.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.WBPropertyBrowsing;
    
    
    /// <summary>
    /// Because of ComImport and the Guid, new _WBPrimeVariantClass() asks COM to create the object
    /// registered under that class ID and wraps it in a runtime callable wrapper.
    /// ClassInterfaceType.None exposes no extra class interface, so calls reach the object only
    /// through the interfaces it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("68D05E60-3EF5-4E90-BE07-42A31584D8FE")]
    [ComImport()]
    public class _WBPrimeVariantClass : IWBPrimeVariant
    {
        /// <summary>
        /// No method here sets PreserveSig, so a failing HRESULT from the native call surfaces as a
        /// managed exception, not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDataType([Out()] out EngineeringModtaldeNorntDataType pDataType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBoolean([In()] bool _value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBoolean([Out()] out bool pValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetInteger([In()] int _value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetInteger([Out()] out int pValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFloatingPoint([In()] double _value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFloatingPoint([Out()] out double pValue);
        
        /// <summary>
        /// The managed string is copied into a newly allocated BSTR for the call, and the
        /// marshaller frees it afterwards, so the native side must copy it to keep it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetString([In()] [MarshalAs(UnmanagedType.BStr)] string _value);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string and then freed by the marshaller, so
        /// the caller receives an ordinary string with nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetString([MarshalAs(UnmanagedType.BStr)] [Out()] out string pValue);
        
        /// <summary>
        /// The collection crosses as a COM interface pointer, and a runtime callable wrapper passed
        /// in is unwrapped to its native pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetIntegerArray([In()] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pIntColl);
        
        /// <summary>
        /// The returned pointer is wrapped in a runtime callable wrapper, which
        /// Marshal.ReleaseComObject can release early; otherwise the garbage collector releases it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl GetIntegerArray();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFloatingPointArray([In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pDoubleColl);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl GetFloatingPointArray();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStringArray([In()] [MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pBSTRColl);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl GetStringArray();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HasUnits([Out()] out bool pValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUnits([In()] [MarshalAs(UnmanagedType.BStr)] string _value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnits([MarshalAs(UnmanagedType.BStr)] [Out()] out string pValue);
        
        /// <summary>
        /// The target units travel as a BSTR, like the other string arguments, and a failing
        /// HRESULT from the native conversion becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConvertToUnits([In()] [MarshalAs(UnmanagedType.BStr)] string units);
    }
}
