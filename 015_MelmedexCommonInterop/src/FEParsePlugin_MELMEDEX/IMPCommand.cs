/*
 * Extends ICommand with Mat, a label string Lab, and five doubles C0 to C4, all read-only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IMPCommand Interface</summary>
    [Guid("E9A19F01-61EA-4014-B7FC-1337CC325DCB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMPCommand : ICommand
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
        /// Mat is unsigned. Its DispId 1 applies only within this interface, and other interfaces
        /// in this namespace reuse the same number for other members.
        /// </summary>
        [DispId(1)]
        uint Mat
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        /// <summary>
        /// Lab arrives as a BSTR and is turned into a managed string.
        /// </summary>
        [DispId(2)]
        string Lab
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// C0 through C4 hold DispIds 3 to 7 in order. They form a fixed set of five, unlike
        /// IMPDataCommand, which exposes its doubles through a count and an index.
        /// </summary>
        [DispId(3)]
        double C0
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }

        [DispId(4)]
        double C1
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get;
        }

        [DispId(5)]
        double C2
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get;
        }

        [DispId(6)]
        double C3
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get;
        }

        [DispId(7)]
        double C4
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get;
        }
    }
}
