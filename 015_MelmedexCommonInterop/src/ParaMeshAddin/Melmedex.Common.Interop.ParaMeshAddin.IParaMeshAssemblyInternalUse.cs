/*
 * Declares a write-only COM interface whose five setters supply an assembly's name, two boolean
 * flags and two IDispatch objects to the native object.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// InterfaceIsIUnknown makes this a vtable-only interface with no IDispatch, so the DispIds
    /// below route no calls. Callers must bind early, and the declaration order alone fixes the
    /// slots.
    /// </summary>
    [ComImport()]
    [Guid("6d24ffef-0ddf-4204-bd10-281581e5b16e")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParaMeshAssemblyInternalUse {
        /// <summary>
        /// The name is passed as a BSTR built from the managed string, and null becomes a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Setter only; a bool on a COM interface defaults to VARIANT_BOOL, matching the getter on
        /// IParaMeshAssembly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Meshable {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsNurbs {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The value crosses as an IDispatch pointer, input only, and null passes as a null
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object AssociatedMesh {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object GeometryAssembly {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
    }
}
