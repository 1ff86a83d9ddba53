/*
 * Exposes a count and an index-based getter over values held by an existing COM object, reached
 * through IElementSurfaceLoad.GetElementSurfaceLoadValues.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IElementSurfaceLoadValues Interface</summary>
    [Guid("EE10A079-708E-42F4-80FC-E95F6D1045B5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IElementSurfaceLoadValues
    {
        [DispId(1)]
        int ValCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        /// <summary>
        /// The native VARIANT is converted to a boxed .NET object, so callers must check its
        /// runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVal([In] int index);
    }
}
