/*
 * Exposes a COM-created object through ICAEInternalHeatGeneration, with a Scoping string property
 * and getScalar, which returns another COM object typed as ICAEBCScalar. The runtime converts
 * strings to BSTRs and wraps the returned interface pointer, as directed by the attributes on each
 * member.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_CAEInternalHeatGenerationClass is a CoClass to get the definition of
    ///ICAEInternalHeatGeneration</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("5273dd96-9544-41a2-bdc4-12d89b069ee3")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _CAEInternalHeatGenerationClass : ICAEInternalHeatGeneration {
        
        public virtual extern string Scoping {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Each call asks the COM object for the scalar, and the runtime wraps the returned
        /// interface pointer in a managed object typed as ICAEBCScalar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar() ;
    }
}
