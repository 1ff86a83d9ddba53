/*
 * Declares a dual COM interface giving read-only access to an assembly's name, two boolean flags
 * and two IDispatch objects, plus one flag, ConversionProcessed, that callers may also set.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Its getters share names, types and DispIds 1 to 5 with the setters of
    /// IParaMeshAssemblyInternalUse, but the two interfaces have different GUIDs, so each must be
    /// obtained by its own cast.
    /// </summary>
    [ComImport()]
    [Guid("c853c065-ac44-4449-add3-6da3f4866584")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IParaMeshAssembly {
        /// <summary>
        /// The returned BSTR is converted to a managed string, and a null BSTR from the native side
        /// arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Meshable {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsNurbs {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as an IDispatch pointer behind an object-typed wrapper; a member of the same
        /// name can be written only through IParaMeshAssemblyInternalUse.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object AssociatedMesh {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object GeometryAssembly {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// ConversionProcessed is the only member here with both accessors. They share DispId 6,
        /// and the setter passes the value in only, as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool ConversionProcessed {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
