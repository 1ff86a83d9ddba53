/*
 * Holds an unsigned Id and an indexed list of doubles for one item returned by
 * IRLBlockCommand.GetReal.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IReal Interface</summary>
    [Guid("29F7B325-C2DF-431F-89D7-D709EA07EDCF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IReal
    {
        [DispId(1)]
        uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        int ValueCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        /// <summary>
        /// The index is forwarded unchanged, and a failure HRESULT from the COM object is thrown as
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double GetValue([In] int index);
    }
}
