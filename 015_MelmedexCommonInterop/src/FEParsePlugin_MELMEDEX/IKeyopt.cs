/*
 * Reads two values, Knum and Value, from an existing COM object through a dual interface that has
 * only these getters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IKeyopt Interface</summary>
    [Guid("0831922C-3B73-42A9-A2FE-F4A33F8736B5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IKeyopt
    {
        /// <summary>
        /// Knum is unsigned while Value is signed, so code comparing or combining the two needs a
        /// cast.
        /// </summary>
        [DispId(1)]
        uint Knum
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        int Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }
    }
}
