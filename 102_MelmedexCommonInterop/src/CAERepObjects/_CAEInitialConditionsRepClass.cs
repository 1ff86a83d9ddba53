/*
 * Exposes a COM-created object through ICAEInitialConditionsRep, with two string properties, Type
 * and Scoping, whose get and set calls the runtime forwards to the COM object.
 * ClassInterfaceAttribute value 0 means no class interface is generated, so the object is reached
 * only through the interface it implements.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_CAEInitialConditionsRepClass is a CoClass to get the definition of
    ///ICAEInitialConditionsRep </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("3dc582c6-0a06-4973-b647-2c61df2a159c")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _CAEInitialConditionsRepClass : ICAEInitialConditionsRep {
        
        /// <summary>
        /// Both accessors marshal through BSTR: the setter converts the managed string for the COM
        /// call, and the getter builds a managed string from the one returned.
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
