/*
 * A CECMOD command exposes only an Nce number and a double Constant, beside the Name and Index it
 * redeclares from ICommand.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// CECmod Interface
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("B09BFA6B-40E6-45B5-B94A-E00C3782A076")]
    public interface ICECMODCommand : ICommand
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
        /// Nce and Constant have the same types and dispatch IDs as on ICECommand.
        /// </summary>
        [DispId(1)]
        uint Nce { get; }

        [DispId(2)]
        double Constant { get; }
    }
}
