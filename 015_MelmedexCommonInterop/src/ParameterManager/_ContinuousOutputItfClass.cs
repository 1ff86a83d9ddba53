/*
 * Wraps a COM output object with a double Value that can be read and written, and Nature and
 * Access, which can only be read. All three are extern InternalCall members forwarded to
 * IContinuousOutputItf, so the value is held in the COM object and each access is a COM call.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("DFB7743A-02A2-4A48-B059-E1EB683DC55D")]
    public class _ContinuousOutputItfClass : IContinuousOutputItf
    {
        
        /// <summary>
        /// The double passes through unchecked here, because this interface declares no bounds to
        /// test it against.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern double Value {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Nature is DispId 2 here but DispId 5 in _ContinuousItfClass. Dispatch identifiers are
        /// per interface, so late-bound code must not reuse one interface's number on another.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Melmedex.Common.Interop.parameternature.ParameterNature Nature {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Only a getter exists, so access rights can be read but not set through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.parameteraccess.ParameterAccess Access {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
