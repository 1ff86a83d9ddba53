/*
 * Reads an ET command, which has an unsigned Id, an Ename given as a uint rather than a string,
 * and a list of keyopts. The keyopts are read through KeyoptCount and GetKeyopt, and each one
 * comes back as an IKeyopt interface pointer.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// ET Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("874E82C0-107F-4D4E-A4C8-141080F30378")]
    public interface IETCommand : ICommand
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
        uint Id { get; }

        /// <summary>
        /// Ename is read as a number, so BStr marshaling does not apply to it.
        /// </summary>
        [DispId(2)]
        uint Ename { get; }

        [DispId(3)]
        int KeyoptCount { get; }

        /// <summary>
        /// Get Keyopt.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.IKeyopt</returns-type>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKeyopt GetKeyopt(
             [In] int index);

    }
}
