/*
 * Exposes one parsed BFE command through a dual COM interface: an element, a label, a location and
 * a list of values that are fetched one at a time through GetVal. Name and Index repeat the
 * ICommand members with new so that they get their own slots in this interface's vtable.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// BFECommand Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("E2DA1B3C-72B1-4A31-8F7C-D6DDEF262246")]
    public interface IBFECommand : ICommand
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
        int Elem { get; }

        [DispId(2)]
        string Lab
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        int Stloc { get; }

        /// <summary>
        /// ValCount and GetVal work as a pair, and GetVal returns each value as a VARIANT that
        /// arrives as object.
        /// </summary>
        [DispId(4)]
        int ValCount { get; }

        /// <summary>
        /// Get Val.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>object</returns-type>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVal(
             [In] int index);

    }
}
