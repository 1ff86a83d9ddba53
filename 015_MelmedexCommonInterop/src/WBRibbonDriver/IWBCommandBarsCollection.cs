using System;
using System.Collections;
using System.Runtime.InteropServices;
using Melmedex.Core.Interop;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// A collection of command bar sets
    /// </summary>
    [ComImport]
    [Guid("0f4756c9-7a0e-4ec5-bca7-11f31cfaef7f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCommandBarsCollection : IEnumerable
    {

        #region IWBCommandBarsCollection Methods

        /// <summary>
        /// Automation id: 1
        /// <para>Gets the number of command bar sets in this collection.</para>
        /// <para><para>Returns: int32</para></para>
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)]get; }

        /// <summary>
        /// Automation id: 2
        /// <para>Adds a command bar set into the collection and returns it.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">The name of the command bar set.</param>
        /// <param name="pIDispCommandBars">The command bars object.</param>
        /// <param name="pIDispCommandBarsGlobalSettings">The global settings of the command bars.</param>
        /// <returns></returns>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBars Add([MarshalAs(UnmanagedType.BStr), In] string bstrName, [MarshalAs(UnmanagedType.IDispatch), In] object pIDispCommandBars, [MarshalAs(UnmanagedType.IDispatch), In] object pIDispCommandBarsGlobalSettings);

        /// <summary>
        /// Automation id: 3
        /// <para>Removes all command bar sets from this collection.</para>
        /// </summary>
        [DispId(3)]
        void Clear();

        /// <summary>
        /// Automation id: 4
        /// <para>Returns a specified command bar set based on its name.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">The name of the command bar set you want to retrieve.</param>
        /// <returns></returns>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBars get_Item([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: 5
        /// <para>Removes the specified command bar set from this collection.</para>
        /// </summary>
        /// <param name="bstrName">The name of the command bar set you wish to remove.</param>
        [DispId(5)]
        void Remove([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: -4
        /// <para>Returns an enumerator that contains all command bar sets in the collection.</para>
        /// <para><para>Returns: System.Collections.IEnumerator</para></para>
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Automation id: 6
        /// <para>Connects the events of all command bar sets.</para>
        /// </summary>
        [DispId(6)]
        void ConnectEvents();

        /// <summary>
        /// Automation id: 7
        /// <para>Disconnects the events of all command bar sets.</para>
        /// </summary>
        [DispId(7)]
        void DisconnectEvents();

        /// <summary>
        /// Automation id: 8
        /// <para>Persists the state of all command bar sets.</para>
        /// </summary>
        [DispId(8)]
        void SaveState();

        /// <summary>
        /// Automation id: 9
        /// <para>Loads the state of all command bar sets.</para>
        /// </summary>
        [DispId(9)]
        void LoadState();

        /// <summary>
        /// Automation id: 10
        /// <para>Change the height of the ribbon bar.</para>
        /// </summary>
        /// <param name="height">Height in pixels of the ribbon bar.</param>
        [DispId(10)]
        void SetRibbonBarHeight([In] int height);

        /// <summary>
        /// Automation id: 11
        /// <para>Sets the theme of all command bar sets.</para>
        /// </summary>
        /// <param name="theme">The new theme.</param>
        [DispId(11)]
        void SetTheme([In] RibbonTheme theme);

        /// <summary>
        /// Automation id: 12
        /// <para>Forces the refresh of the specified control.</para>
        /// </summary>
        /// <param name="nId">The Id of the control to refresh.</param>
        [DispId(12)]
        void RefreshControl([In] int nId);

        /// <summary>
        /// Automation id: 13
        /// <para>Sets the options of all command bar sets.</para>
        /// </summary>
        [DispId(13)]
        void SetCommandBarsOptions();

        /// <summary>
        /// Automation id: 14
        /// <para>Updates the toolbars of all command bar sets.</para>
        /// </summary>
        [DispId(14)]
        void UpdateToolbars();
        #endregion

    }

}
