/*
 * Reads a CMBlock command, which has two strings, Cmname and Type, and a list of integer IDs read
 * through IdCount and GetId. Name and Index are redeclared from ICommand with new, so they hold
 * their own dispatch IDs and vtable slots.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CMBlock Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("5542CEC6-840E-43E0-B7CE-6719184A0457")]
    public interface ICMBlockCommand : ICommand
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
        string Cmname
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        string Type
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// GetId returns plain ints, so it needs no MarshalAs attribute, unlike the string getters
        /// above.
        /// </summary>
        [DispId(3)]
        int IdCount { get; }

        /// <summary>
        /// Get ID.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>int</returns-type>
        [DispId(4)]
        int GetId(
             [In] int index);

    }
}
