/*
 * An IUnknown-based COM interface that holds settings for an expansion: a uint CondensedPartId,
 * start and end times as doubles, a Stresses flag and two BSTR path strings, each readable and
 * writable. It has no methods, so the object works as a property bag that callers fill and read
 * through vtable slots. Each property's getter takes the slot just before its setter, and
 * properties follow declaration order, so reordering any of them would send calls to the wrong
 * native accessor.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("92b72356-d52d-41c5-90ad-80deced6372c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEExpansion
    {
        [DispId(2)]
        uint CondensedPartId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)][param: In] set; }

        [DispId(3)]
        double StartTime { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(3)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(3)][param: In] set; }

        [DispId(4)]
        double EndTime { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(4)][param: In] set; }

        /// <summary>
        /// Stresses travels as a VARIANT_BOOL, the default for bool in COM interop.
        /// </summary>
        [DispId(5)]
        bool Stresses { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(5)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(5)][param: In] set; }

        /// <summary>
        /// Both path strings are copied into BSTRs on set and turned back into managed strings on
        /// get.
        /// </summary>
        [DispId(6)]
        string GenerationPassDirectory { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(6)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        string DSUBFilePath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(7)][return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(7)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    }
}
