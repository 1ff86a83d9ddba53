/*
 * Exposes a creatable COM class whose six read-write properties are all forwarded to a native
 * object: constructing _TrimmedSurfaceClass with new makes the runtime create the COM object
 * registered under the class GUID, and each get or set then calls into that object instead of
 * running managed code. The three integer properties pass plain values, while the three object
 * properties cross the boundary as IDispatch pointers. The class holds no state of its own, so the
 * native component alone decides what the values mean and which combinations are valid.
 */
namespace Melmedex.Common.Interop.PMExporter {
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;


    
    /// <summary>
    /// FCanCreate marks the type as creatable, and ComImport with this Guid makes the GUID the
    /// CLSID used for activation, so changing it would bind to a different COM class.
    /// ClassInterface None means no extra class interface is exposed, and callers reach the members
    /// through ITrimmedSurface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [Guid("941a2669-25e3-4090-ad3c-d0ef398406ec")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _TrimmedSurfaceClass : ITrimmedSurface {
        
        /// <summary>
        /// The DispId must equal the one in the component's type library, because late-bound
        /// IDispatch callers find the property by this number. The getter and setter share it as
        /// the property-get and property-put of one property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int NLoops {
            // extern with InternalCall leaves the body empty in managed code; the runtime supplies
            // it by forwarding the call to the underlying COM object, and a failing HRESULT from
            // that object is raised as an exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The In attribute marshals the new value toward the native object only; nothing is
            // copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }
        
        [DispIdAttribute(2)]
        public virtual extern int NSets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Sense {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// MarshalAs IDispatch means the value travels as an IDispatch pointer, so anything
        /// assigned must be exposable through IDispatch, and null passes as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object Surface {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object TrimCurves {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object BCurves {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            set;
        }
    }
}
