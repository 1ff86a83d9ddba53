/*
 * Wraps a COM object that reports one system key assignment as three read-only values: an integer
 * id, the assignment text and its description. Because the class is a creatable COM import, new
 * builds the object from the class id in the Guid attribute, and each extern getter is passed by
 * the runtime to the COM member with the same DispId.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The CoClass _WBSystemKeyAssignmentClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6425ed3e-0a81-44c7-9f21-64678043d369")]
    public class _WBSystemKeyAssignmentClass : IWBSystemKeyAssignment {
        
        /// <summary>
        /// Id of the System Key Assignment.
        /// </summary>
        [DispId(1)]
        public virtual extern int Id {
            // The id has a getter only, so .NET code can read it but cannot change it through this
            // class; as an int it needs no MarshalAs.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// The key assignment.
        /// </summary>
        [DispId(2)]
        public virtual extern string KeyAssignment {
            // BStr marshaling turns the BSTR that the COM object returns into a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Detailed description of this key assignment.
        /// </summary>
        [DispId(3)]
        public virtual extern string Description {
            // The description comes back as a BSTR in the same way, and it also has no setter.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    }
}

#pragma warning restore 1591
