/*
 * A beam section block command is read through this dual COM interface. It holds a Type string and
 * two lists, cells and nodes. Each list pairs a count with an indexed getter that returns a COM
 * interface pointer, an ICell or an INode. Name and Index are redeclared from ICommand with new
 * and keep DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// BeamSecBlockCmd Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("5BCC6A97-2FF7-472C-BE31-06C6E35397E0")]
    public interface IBeamSecBlockCommand : ICommand
    {
        /// <summary>
        /// Dispatch IDs 100 and 101 keep the redeclared ICommand members apart from this command's
        /// own IDs, which start at 1.
        /// </summary>
        [DispId(100)]
        new string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(101)]
        new uint Index { get; }

        [DispId(1)]
        string Type
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        int CellCount { get; }

        /// <summary>
        /// Get Cell.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.ICell</returns-type>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICell GetCell(
             [In] int index);

        [DispId(4)]
        int NodeCount { get; }

        /// <summary>
        /// Get Node.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.INode</returns-type>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INode GetNode(
             [In] int index);

    }
}
