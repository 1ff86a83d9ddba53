/*
 * A CP command exposes an Ncp number, a Dof string and a list of node numbers read through
 * NodeCount and GetNode. Here GetNode returns int, while ICell.GetNode returns uint, so node
 * numbers from the two sources have different types.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CP Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("D772588B-9AF0-4D2D-AA32-335D631CD62F")]
    public interface ICPCommand : ICommand
    {
        [DispId(100)]
        new string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(101)]
        new uint Index { get; }

        [DispId(1)]
        uint Ncp { get; }

        [DispId(2)]
        string Dof
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        int NodeCount { get; }

        /// <summary>
        /// Get Node.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>int</returns-type>
        [DispId(4)]
        int GetNode(
             [In] int index);

    }
}
