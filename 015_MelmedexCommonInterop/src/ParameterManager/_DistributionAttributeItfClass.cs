/*
 * Wraps one COM distribution attribute whose E_DistAttrType can only be read and whose double
 * Value can be read and written. Both are extern InternalCall members forwarded to
 * IDistributionAttributeItf, so the value is held in the COM object and every access is a COM
 * call.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("56eb7447-c48e-4f64-8c62-53940bae30d7")]
    public class _DistributionAttributeItfClass : IDistributionAttributeItf
    {
        
        /// <summary>
        /// Read-only, and typed with the same E_DistAttrType that get_DistributionAttributeByType
        /// on _DistributionAttributesItfClass takes as its key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Melmedex.Common.Interop.distenums.E_DistAttrType Type {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The double passes through unchecked here. Whether a change is checked at once or left
        /// for IDistributionAttributesItf's Validate is decided on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern double Value {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
