/*
 * Declares a creatable COM-imported class that implements IDSCompositeCriterionTerm. Its two
 * read-write properties are extern InternalCall members that are forwarded to the COM object for
 * the GUID below, and none carries a DispId.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("71e0c855-c330-4c79-9b11-7887920a0feb")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSCompositeCriterionTermClass : IDSCompositeCriterionTerm {
        
        /// <summary>
        /// PrimaryCriterion crosses as an int and Coefficient as a double, both by value.
        /// </summary>
        public virtual extern int PrimaryCriterion {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        public virtual extern double Coefficient {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
