/*
 * Wraps a COM output object that pairs an Equation string with a double Value, plus Nature and
 * Access, which can only be read. Each member is an extern InternalCall forwarded to
 * IDerivedOutputItf. Whether Value is recomputed from Equation, and when, is decided by the COM
 * object: this wrapper only relays each read and write.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("8B354B1A-8851-498E-87A7-EB3FEF4E0053")]
    public class _DerivedOutputItfClass : IDerivedOutputItf
    {
        
        /// <summary>
        /// The equation text crosses as a BSTR in both directions. It is not parsed or checked on
        /// the managed side, so malformed text is reported, if at all, by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Equation {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Nature is DispId 2 here, as in _ContinuousOutputItfClass, but DispId 5 in
        /// _ContinuousItfClass, so late-bound callers must look up the number for each interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Melmedex.Common.Interop.parameternature.ParameterNature Nature {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only: no setter is declared, so Access cannot be changed through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.parameteraccess.ParameterAccess Access {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Value sits at DispId 4 here but at DispId 1 in _ContinuousOutputItfClass, so the two
        /// output wrappers cannot share one set of dispatch numbers. A write goes straight to the
        /// COM object, and a read right after it returns whatever that object reports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern double Value {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
