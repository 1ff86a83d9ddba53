using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostMesh {
    /// <summary>
    /// Every property is typed nint, so string-valued ones pass the BSTR pointer as a pointer-sized
    /// value.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("37315040-b852-41fc-91ce-e6963e90e54b")]
    public interface IAnsEvalResultEventArgs {
        /// <summary>
        /// Getter and setter share DispId 1, as dual-interface property pairs do.
        /// </summary>
        [DispId(1)]
        nint NumSet {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        nint Time {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }

        /// <summary>
        /// Both accessors carry SysInt attributes; the value is the raw BSTR pointer.
        /// </summary>
        [DispId(3)]
        nint Expression {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.SysInt)]
            set;
        }

        /// <summary>
        /// Same pattern as Expression: paired accessors with SysInt attributes.
        /// </summary>
        [DispId(4)]
        nint Name {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.SysInt)]
            set;
        }
    }
}
