/*
 * One element returned by IEBlockCommand.GetElement has six unsigned fields: Id, Mat, Type, Real,
 * Section and Csys. After them comes a list of node numbers read through NodeCount and GetNode.
 * Here Type is a uint, while the block and EN commands use a string Type.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// Element.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("542500b0-678e-498b-9084-40f94fc561e2")]
    public interface IElement
    {
        [DispId(1)]
        uint Id { get; }

        [DispId(2)]
        uint Mat { get; }

        [DispId(3)]
        uint Type { get; }

        [DispId(4)]
        uint Real { get; }

        [DispId(5)]
        uint Section { get; }

        [DispId(6)]
        uint Csys { get; }

        [DispId(7)]
        int NodeCount { get; }

        /// <summary>
        /// Get node.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>int</returns-type>
        [DispId(8)]
        int GetNode(
             [In] int index);

    }
}
