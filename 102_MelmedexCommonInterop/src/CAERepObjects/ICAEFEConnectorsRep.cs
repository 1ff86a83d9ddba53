/*
 * An IUnknown-based COM interface that holds display settings for FE connectors: eight int or bool
 * properties and a BSTR DisplayType, all readable and writable. It has no methods, so callers set
 * and read values one property at a time through vtable slots. Each property takes two consecutive
 * slots, getter then setter, in declaration order. The nine properties therefore fill eighteen
 * slots after IUnknown's three, and none of them may be reordered.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00e07e32-c0ad-42da-9c59-833e33e298e3")]
    public interface ICAEFEConnectorsRep
    {
        /// <summary>
        /// StepSelection and StepNumber are separate ints, and nothing in this declaration ties one
        /// to the other, so each is set on its own.
        /// </summary>
        [DispId(1)]
        int StepSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)][param: In] set; }

        [DispId(2)]
        int StepNumber { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)][param: In] set; }

        [DispId(3)]
        int DisplayOption { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(3)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(3)][param: In] set; }

        [DispId(4)]
        int ColorOption { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(4)][param: In] set; }

        /// <summary>
        /// LineColor is a raw int, and nothing here maps it to a color type.
        /// </summary>
        [DispId(5)]
        int LineColor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(5)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(5)][param: In] set; }

        /// <summary>
        /// ShowOnResults crosses as a VARIANT_BOOL, the COM interop default for bool.
        /// </summary>
        [DispId(6)]
        bool ShowOnResults { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(6)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(6)][param: In] set; }

        [DispId(7)]
        int LineThickness { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(7)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(7)][param: In] set; }

        /// <summary>
        /// ComponentId is a signed int, unlike the uint counts and part id used in the neighbouring
        /// interfaces.
        /// </summary>
        [DispId(8)]
        int ComponentId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(8)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(8)][param: In] set; }

        /// <summary>
        /// DisplayType is copied into a BSTR on set, and a null string is sent as a null BSTR.
        /// </summary>
        [DispId(9)]
        string DisplayType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(9)][return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(9)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    }
}
