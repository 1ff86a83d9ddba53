/*
 * Reads a CE command through a dual COM interface. It gives an Nce number, a double Constant, and
 * a list of terms read through TermCount and GetTerm. Each term is an ICETerm that carries a node,
 * a Dof string and a coefficient.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CE Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("90A74B34-1DF5-4091-89AD-3AAF0580C860")]
    public interface ICECommand : ICommand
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
        uint Nce { get; }

        [DispId(2)]
        double Constant { get; }

        /// <summary>
        /// TermCount and GetTerm form a pair, and the COM implementation decides which indexes
        /// GetTerm accepts.
        /// </summary>
        [DispId(3)]
        int TermCount { get; }

        /// <summary>
        /// Get Term.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.ICETerm</returns-type>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICETerm GetTerm(
             [In] int index);

    }
}
