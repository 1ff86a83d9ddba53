/*
 * Reads a signed node number and a list of VARIANT values from an existing COM object; unlike the
 * command interfaces here, it does not derive from ICommand.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>INodalBodyForce Interface</summary>
    [Guid("7C8478FF-866E-43C5-8BD1-F86F3416F542")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface INodalBodyForce
    {
        [DispId(1)]
        int Node
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        int ValCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        /// <summary>
        /// Each value arrives as a boxed object converted from a VARIANT, so its .NET type depends
        /// on what the COM side stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVal([In] int index);
    }
}
