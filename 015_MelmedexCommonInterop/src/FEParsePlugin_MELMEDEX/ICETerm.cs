/*
 * One term of a CE command, as returned by ICECommand.GetTerm, carries a node number, a Dof string
 * and a double coefficient.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CE term.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7327D4C8-0EAD-4CA3-8211-D632423686E4")]
    public interface ICETerm
    {
        [DispId(1)]
        uint Node { get; }

        [DispId(2)]
        string Dof
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        double Coefficient { get; }
    }
}
