/*
 * Reads four scalar properties from an existing COM object; the interface offers no way to change
 * them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>ILayer Interface</summary>
    [Guid("956B0CFC-D3A8-4ADA-B371-861B91A30FAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface ILayer
    {
        /// <summary>
        /// Thick and Theta come back as doubles, Mat and Numpt as unsigned integers, and
        /// declaration order fixes the vtable slots, so reordering these getters would call the
        /// wrong native method.
        /// </summary>
        [DispId(1)]
        double Thick
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        uint Mat
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        [DispId(3)]
        double Theta
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }

        [DispId(4)]
        uint Numpt
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get;
        }
    }
}
