/*
 * Extends ICommand with a name, an index and a list of string arguments read from an existing COM
 * object; every member is a read-only getter.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IGenericCommand Interface</summary>
    [Guid("C4646AB8-2E49-4935-9C7E-018A9DE016B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IGenericCommand : ICommand
    {
        /// <summary>
        /// DispIds 100 and 101 sit apart from the ids starting at 1 that this interface's own
        /// members use, so late-bound callers reach Name and Index by those fixed numbers.
        /// </summary>
        [DispId(100)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(101)]
        uint Index
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get;
        }

        [DispId(1)]
        int ArgumentCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        /// <summary>
        /// The native BSTR is turned into a managed string by the marshaler, and a failing HRESULT
        /// is raised as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetArgument([In] int index);
    }
}
