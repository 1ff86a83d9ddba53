/*
 * Reads a CMGRP command, which has an Aname string and a list of Cname strings that come back as
 * BSTRs through CnameCount and GetCname. Name and Index are redeclared from ICommand with new and
 * keep DispIds 100 and 101, as on every command interface here.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CMGRP Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C7ADFB2C-9B9D-4244-B8A0-31B578836D11")]
    public interface ICMGRPCommand : ICommand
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
        string Aname
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        int CnameCount { get; }

        /// <summary>
        /// Get Cname.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>string</returns-type>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCname(
             [In] int index);

    }
}
