/*
 * Reads an EBlock command, which is a block of elements taken one at a time. ElementCount gives
 * how many elements there are, and GetElement returns each one as an IElement COM interface
 * pointer. Name and Index are redeclared from ICommand with new.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// EBlock Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("93698CC3-B04A-4038-BFE5-908C6362BE6B")]
    public interface IEBlockCommand : ICommand
    {
        [DispId(100)]
        new string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(101)]
        new uint Index { get; }

        /// <summary>
        /// The fields of each element, including its nodes, are read through IElement.
        /// </summary>
        [DispId(1)]
        int ElementCount { get; }

        /// <summary>
        /// Get Element.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.IElement</returns-type>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElement GetElement(
             [In] int index);

    }
}
