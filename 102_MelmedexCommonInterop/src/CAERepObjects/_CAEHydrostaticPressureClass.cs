/*
 * Declares a managed wrapper for a COM class identified by the GUID below, so `new
 * _CAEHydrostaticPressureClass()` asks COM to create that object and each member call is forwarded
 * to it through ICAEHydrostaticPressure. No member has a managed body: extern with InternalCall
 * hands every call to the runtime's COM interop. That interop marshals strings as BSTRs and
 * returned objects as interface pointers.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_CAEHydrostaticPressureClass is a CoClass to get the definition of
    ///ICAEHydrostaticPressure</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("673e7a5e-7178-44d3-bcba-48d018cb5b9c")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _CAEHydrostaticPressureClass : ICAEHydrostaticPressure {
        
        /// <summary>
        /// Density goes through a pair of methods instead of a property because each call also
        /// carries a units string, which is passed in as a BSTR alongside the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_FluidDensity([In] [MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dFluidDensity) ;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_FluidDensity([In] [MarshalAs(UnmanagedType.BStr)] string bsUnits) ;
        
        /// <summary>
        /// The runtime wraps the returned COM object as ICAEBCVector, so callers can reach it only
        /// through that interface's members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector() ;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEVector3D getHydrostaticAcceleration() ;
        
        /// <summary>
        /// Declared uint, so the id is an unsigned 32-bit value and can never be negative.
        /// </summary>
        public virtual extern uint RefCoordSysId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        public virtual extern string Scoping {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
