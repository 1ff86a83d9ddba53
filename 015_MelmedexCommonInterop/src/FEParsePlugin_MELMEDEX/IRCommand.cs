/*
 * Extends ICommand with two unsigned values, Nset and Stloc, and an indexed list of doubles.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IRCommand Interface</summary>
    [Guid("8BF9E8DA-4528-4F24-BC3F-D2DBCEA0B24A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IRCommand : ICommand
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

        /// <summary>
        /// Nset and Stloc have DispIds 1 and 2. A late-bound caller that confuses them with the
        /// list members at 3 and 4 would reach the wrong member.
        /// </summary>
        [DispId(1)]
        uint Nset
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        uint Stloc
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        [DispId(3)]
        int ValueCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }

        /// <summary>
        /// Each call crosses into the COM object for one double, and a failure HRESULT is raised as
        /// an exception rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        double GetValue([In] int index);
    }
}
