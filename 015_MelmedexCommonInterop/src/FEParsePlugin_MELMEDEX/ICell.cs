/*
 * One cell of a beam section block, as returned by IBeamSecBlockCommand.GetCell, holds a list of
 * node numbers read through NodeCount and GetNode, and a MatId value.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// Cell Interface.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("1A32C4E4-B204-49C7-ACCE-61C211450BDB")]
    public interface ICell
    {
        [DispId(1)]
        int NodeCount { get; }

        /// <summary>
        /// Get Node.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>uint</returns-type>
        [DispId(2)]
        uint GetNode(
             [In] int index);

        [DispId(3)]
        uint MatId { get; }
    }
}
