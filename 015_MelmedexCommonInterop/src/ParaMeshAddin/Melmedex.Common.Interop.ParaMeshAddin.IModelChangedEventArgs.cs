/*
 * Declares a dual COM interface holding three read-write boolean flags and a Duplicate method that
 * takes another instance of the same interface. Every member is implemented by the native object,
 * and the managed side only marshals arguments and turns a failing HRESULT into an exception.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// For a dual interface the order of the declarations fixes the vtable slots that early-bound
    /// callers use. Members must not be reordered or inserted, even though the DispIds would still
    /// match late-bound calls.
    /// </summary>
    [ComImport()]
    [Guid("86153049-f93d-4ac9-9ec1-17930b5f1e57")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IModelChangedEventArgs {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool EditRequired {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool ModificationIncompatibleWithDPs {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool NeedsUpdate {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The argument is marshalled as a pointer to the IModelChangedEventArgs interface rather
        /// than as IDispatch, and In means nothing is copied back into the managed reference; what
        /// Duplicate does with it is left to the native implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Duplicate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IModelChangedEventArgs pIParaMeshObject);
    }
}
