/*
 * Declares a small COM dual interface holding only ID, Name, Class, Parent and Children, all read
 * through the runtime's COM proxy. Unlike IDSConvectionAuto, ID and Name are VARIANTs
 * (UnmanagedType.Struct) that surface as object, with ID at DispId 1 and Name at DispId 2. Callers
 * must therefore check the boxed value's runtime type before using it.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("264f699c-fe2e-4723-a815-ee0dd256ca7f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConvectionLoadAuto {
        
        [DispId(1)]
        object ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// On set, the managed value's runtime type decides which VARIANT type the COM side
        /// receives.
        /// </summary>
        [DispId(2)]
        object Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(3)]
        int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
