using System;
using System.Runtime.InteropServices;
using Melmedex.Core.Interop;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// Holds a context menu and a mini toolbar
    /// <para> Returned from the IWBCommandBars.DisplayContextMenu method.</para>
    /// </summary>
    [ComImport]
    [Guid("e7efa622-46dc-4013-b765-7f7c2d1ebf44")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBContextMenuMiniToolbar
    {

        #region IWBContextMenuMiniToolbar Methods

        /// <summary>
        /// Automation id: 1
        /// <para>Returns the context menu.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(1)]
        object ContextMenu { [DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Automation id: 2
        /// <para>Gets the mini toolbar.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(2)]
        object MiniToolbar { [DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        #endregion

    }

}
