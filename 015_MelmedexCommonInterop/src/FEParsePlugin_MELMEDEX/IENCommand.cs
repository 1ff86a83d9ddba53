/*
 * An EN command holds a Type string and then a list of integers read through ValueCount and
 * GetValue. IBFECommand.GetVal returns a VARIANT as object, but GetValue returns a plain int.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// EN Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("4E9F7F2F-D7C6-49AF-8A8D-EFB46BDB56AE")]
    public interface IENCommand : ICommand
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
        string Type
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The COM implementation decides which indexes GetValue accepts.
        /// </summary>
        [DispId(2)]
        int ValueCount { get; }

        /// <summary>
        /// Get Values.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>int</returns-type>
        [DispId(3)]
        int GetValue(
             [In] int index);

    }
}
