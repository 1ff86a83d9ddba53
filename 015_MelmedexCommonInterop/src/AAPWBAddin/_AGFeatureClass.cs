/*
 * Wraps a COM coclass that implements IAGFeature. Its properties and its one initializer method
 * are extern, so the runtime forwards each access to the COM object. Four properties are
 * read-write, two are get-only and one is write-only from managed code.
 */
namespace Melmedex.Common.Interop.AAPWBAddin {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Melmedex.Common.Interop.VelmeLia;
    
    
    /// <summary>
    /// A new expression creates the COM object registered under this CLSID, and callers reach its
    /// members through IAGFeature because no class interface is generated.
    /// </summary>
    [ComImport()]
    [Guid("7E7BAC5E-D175-4B3F-86F3-9FBBF1998860")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    public class _AGFeatureClass : object, IAGFeature {
        
        /// <summary>
        /// The getter returns an IDispatch wrapper typed object, and the setter passes the assigned
        /// value in as IDispatch.
        /// </summary>
        public virtual extern object AAPGeometry {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        public virtual extern object Host {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        public virtual extern object App {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Engine and Modeler cross as IUnknown, not IDispatch like the properties above, so any
        /// COM object can be assigned to them.
        /// </summary>
        public virtual extern object Engine {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitFromACT([In()] [MarshalAs(UnmanagedType.IDispatch)] object pAG);
        
        /// <summary>
        /// Id has only a getter, so managed code cannot assign it.
        /// </summary>
        public virtual extern int Id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern object Modeler {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsPropChecked([In()] int id);
        
        /// <summary>
        /// The name is marshaled as a BSTR in both directions.
        /// </summary>
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
