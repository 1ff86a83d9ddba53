/*
 * A CMEDIT command carries an Aname, an Oper string and a list of Cname strings, which are read
 * one at a time through CnameCount and GetCname. Its layout matches ICMGRPCommand except for Oper
 * at DispId 2. That member moves the Cname members to DispIds 3 and 4, so the two interfaces
 * cannot share dispatch code by ID.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CMEDIT Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9BA72F19-C7E5-4618-9E15-EAFFC004CFEC")]
    public interface ICMEDITCommand : ICommand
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
        string Oper
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        int CnameCount { get; }

        /// <summary>
        /// Get Cname.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>string</returns-type>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCname(
             [In] int index);

    }
}
