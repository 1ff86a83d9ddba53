/*
 * Wraps a COM object through ICAEJointConditionRep, with a numeric JointSelectionId, Type and DOF
 * strings, and getScalar, which returns another COM object typed as ICAEBCScalar. All members are
 * extern InternalCall, so reads and writes go straight to the COM object and nothing is stored on
 * the managed side. TypeLibTypeAttribute value 2 is the type library flag that marks the class as
 * creatable by clients.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_CAEJointConditionRepClass is a CoClass to get the definition of
    ///ICAEJointConditionRep</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("aced0468-c104-4205-8d90-f6c52c9509c9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _CAEJointConditionRepClass : ICAEJointConditionRep {
        
        /// <summary>
        /// Unsigned 32-bit id, so a signed int must be cast explicitly before it can be assigned,
        /// and negative values cannot be written here.
        /// </summary>
        public virtual extern uint JointSelectionId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        public virtual extern string Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// No managed-side check is made on the content of DOF; the COM object receives whatever
        /// string is set, converted to a BSTR.
        /// </summary>
        public virtual extern string DOF {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar() ;
    }
}
