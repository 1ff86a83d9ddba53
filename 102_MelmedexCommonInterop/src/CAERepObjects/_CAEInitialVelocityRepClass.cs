/*
 * Wraps a COM object through ICAEInitialVelocityRep, with a getter for a velocity vector object
 * plus Type and Scoping string properties. Every member is extern with no managed body, so each
 * call is handed to the runtime. The runtime then forwards it to the COM object created under the
 * GUID attribute.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_CAEInitialVelocityRepClass is a CoClass to get the definition of
    ///ICAEInitialVelocityRep </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("70067d24-8d65-4c79-ac92-9cfb1940fe44")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _CAEInitialVelocityRepClass : ICAEInitialVelocityRep {
        
        /// <summary>
        /// Returns a COM object wrapped as ICAEVector3D; this class holds no velocity values of its
        /// own, only this accessor and two strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEVector3D getVelocityVector() ;
        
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
        /// The In attribute on the setter's value marks it as input only, so nothing is marshalled
        /// back to the caller after the call.
        /// </summary>
        public virtual extern string Type {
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
