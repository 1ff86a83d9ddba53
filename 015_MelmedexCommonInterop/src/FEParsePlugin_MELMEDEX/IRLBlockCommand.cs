/*
 * Extends ICommand with a block of IReal objects. RealCount gives its size, and GetReal returns
 * each one, whose Id and value list are then read through IReal.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IRLBlockCommand Interface</summary>
    [Guid("D76503D0-4BC8-426A-AE6F-E18995E4CDA0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IRLBlockCommand : ICommand
    {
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
        int RealCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        /// <summary>
        /// Returns a COM interface pointer wrapped as IReal. Two levels of counts apply: RealCount
        /// here and ValueCount on each IReal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IReal GetReal([In] int index);
    }
}
