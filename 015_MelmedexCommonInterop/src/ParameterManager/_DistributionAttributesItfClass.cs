/*
 * Wraps a COM collection of IDistributionAttributeItf objects. They are reached through the
 * default indexer by an int, or by E_DistAttrType through get_DistributionAttributeByType, and
 * Count returns an int. A ManualValidation flag can be read and written, and Validate takes no
 * arguments. Every member is an extern InternalCall forwarded to IDistributionAttributesItf, so
 * the collection and its validation state live in the COM object.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("8c8175f3-8352-43c0-9f78-3f2b19ecfcb6")]
    public class _DistributionAttributesItfClass : IDistributionAttributesItf
    {
        
        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers. The int key is passed as
        /// given, and whether it is in range is checked only by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IDistributionAttributeItf this[[System.Runtime.InteropServices.In()] int lIndex0Based] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A fresh COM call on every read, so cache it before looping over the indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A lookup by type instead of by position. What comes back for a type with no matching
        /// attribute is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IDistributionAttributeItf get_DistributionAttributeByType([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.distenums.E_DistAttrType dat);
        
        /// <summary>
        /// A flag the COM object reads. It is marshaled as a COM boolean and can be set at any time
        /// through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern bool ManualValidation {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Returns nothing, so a failed validation is reported only as an exception raised from a
        /// failure HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Validate();
    }
}
