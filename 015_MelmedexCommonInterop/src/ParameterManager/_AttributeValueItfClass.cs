/*
 * Wraps a COM attribute value object that exposes a name the caller can read and change, a
 * read-only Types value, and a container handed back as an IDispatch object. Each member is an
 * extern InternalCall forwarded to IAttributeValueItf, so every read and write is a COM call and
 * the values are held on the COM side.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("AD3DA708-0C65-462D-822F-FA4C75EB92F4")]
    public class _AttributeValueItfClass : IAttributeValueItf
    {
        
        /// <summary>
        /// The getter and setter share DispId 1 and both marshal the string as a BSTR. Whether an
        /// assignment is accepted is up to the COM object, and a rejection surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only here: no setter is declared, so the type cannot be changed through this
        /// wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Melmedex.Common.Interop.attributetypes.Types AttributeValueType {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Comes back as an IDispatch pointer typed as object, so managed code uses it through late
        /// binding or by casting to an interface the COM object implements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object ValueContainer {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
