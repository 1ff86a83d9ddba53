using System;
using System.Runtime.InteropServices;
using Melmedex.Core.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// A set of command bars
    /// <para>
    /// Top-level node for ribbon drivers.
    /// </para>
    /// </summary>
    [ComImport]
    [Guid("cfabaf8b-7fb9-4cf0-b2ad-467446d53832")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCommandBars
    {

        #region IWBCommandBars Methods

        /// <summary>
        /// Automation id: 1
        /// <para>Gets the name of these command bars.</para>
        /// <para><para>Returns: String</para></para>
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Automation id: 2
        /// <para>Gets the command bars object.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(2)]
        object CommandBars { [DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Automation id: 3
        /// <para>Gets the global settings of the command bars.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(3)]
        object CommandBarsGlobalSettings { [DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Automation id: 4
        /// <para>Gets the collection of command bars.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        [DispId(4)]
        IWBCommandBarCollection CommandBarCollection { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Automation id: 5
        /// <para>Loads the ribbon.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        /// <returns></returns>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object LoadRibbon();

        /// <summary>
        /// Automation id: 6
        /// <para>Reloads the ribbon.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        /// <returns></returns>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ReloadRibbon();

        /// <summary>
        /// Automation id: 7
        /// <para>Forces the reload of the specified tab.</para>
        /// </summary>
        /// <param name="nId">The Id of the tab to reload.</param>
        [DispId(7)]
        void ReloadRibbonTab([In] int nId);

        /// <summary>
        /// Automation id: 8
        /// <para>Returns the ribbon bar object.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(8)]
        object RibbonBar { [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Automation id: 9
        /// <para>Loads the specified toolbar group and returns its command bar.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">Name of the toolbar group to load</param>
        /// <returns></returns>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBar LoadToolbar([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: 10
        /// <para>Reloads the specified toolbar group and returns its command bar.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">The name of the toolbar group to reload.</param>
        /// <returns></returns>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBar ReloadToolbar([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: 11
        /// <para>Connects the events that the driver should be subscribed to.</para>
        /// </summary>
        [DispId(11)]
        void ConnectEvents();

        /// <summary>
        /// Automation id: 12
        /// <para>Disconnects the events from the driver.</para>
        /// </summary>
        [DispId(12)]
        void DisconnectEvents();

        /// <summary>
        /// Automation id: 13
        /// <para>Tells the driver to persist its state information.</para>
        /// </summary>
        [DispId(13)]
        void SaveState();

        /// <summary>
        /// Automation id: 14
        /// <para>Tells the driver to load its state information.</para>
        /// </summary>
        [DispId(14)]
        void LoadState();

        /// <summary>
        /// Automation id: 15
        /// <para>Displays the context menu and mini toolbar for a specified location.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="vntXPos">X coordinate for the menu and toolbar location.</param>
        /// <param name="vntYPos">Y coordinate for the menu and toolbar location.</param>
        /// <param name="bstrMenuToLoad">The group name to load the menu from.</param>
        /// <param name="miniToolbarToLoad">Name of the group to load the mini toolbar from.</param>
        /// <param name="vntbShowContextMenu">Whether the context menu should be displayed.</param>
        /// <param name="vntbPopulateOnlyEnabledItemsMenu">Whether only enabled items in the context menu should be populated.</param>
        /// <param name="vntbPopulateOnlyEnabledItemsMiniToolbar">Whether only enabled items in the mini toolbar should be populated.</param>
        /// <returns></returns>
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextMenuMiniToolbar DisplayContextMenu([MarshalAs(UnmanagedType.Struct), In] object vntXPos, [MarshalAs(UnmanagedType.Struct), In] object vntYPos, [MarshalAs(UnmanagedType.BStr), In] string bstrMenuToLoad, [MarshalAs(UnmanagedType.BStr), In] string miniToolbarToLoad, [In] bool vntbShowContextMenu, [In] bool vntbPopulateOnlyEnabledItemsMenu, [In] bool vntbPopulateOnlyEnabledItemsMiniToolbar);

        /// <summary>
        /// Automation id: 16
        /// <para>Change the height of the ribbon bar.</para>
        /// </summary>
        /// <param name="height">Height in pixels of the ribbon bar.</param>
        [DispId(16)]
        void SetRibbonBarHeight([In] int height);

        /// <summary>
        /// Automation id: 17
        /// <para>Gets or sets the current theme of the command bars.</para>
        /// <para><para>Returns: RibbonTheme</para></para>
        /// </summary>
        [DispId(17)]
        RibbonTheme Theme { [DispId(17)]get; [DispId(17)] [param: In] set; }

        /// <summary>
        /// Automation id: 18
        /// <para>Forces the removal of the command bars associated with a given tab.</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        /// <param name="nId">Id of the tab to unload the command bars from.</param>
        [DispId(18)]
        void ClearRibbonTab([In] int nId);

        /// <summary>
        /// Automation id: 19
        /// <para>Forces the reload of the command bars associated with a given tab and context.</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        /// <param name="nId">Id of the tab to reload the command bars from.</param>
        /// <param name="nDisplayId">Id of the context to reload the command bars for.</param>
        [DispId(19)]
        void ReloadContextTab([In] int nId, [In] int nDisplayId);

        /// <summary>
        /// Automation id: 20
        /// <para>Loads the mini toolbar and displays it if it should be displayed. Returns the mini toolbar command bar.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        /// <param name="miniToolbarToLoad">The group name to load the mini toolbar from.</param>
        /// <param name="vntbShow">Whether to show the mini toolbar or not.</param>
        /// <param name="vntbPopulateOnlyEnabledItems">Whether to populate only the enabled items within the mini toolbar.</param>
        /// <returns></returns>
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object DisplayMiniToolbar([MarshalAs(UnmanagedType.BStr), In] string miniToolbarToLoad, [In] bool vntbShow, [In] bool vntbPopulateOnlyEnabledItems);

        /// <summary>
        /// Automation id: 21
        /// <para>Sets the caption of the specified ribbon tab.</para>
        /// </summary>
        /// <param name="nTabId">Id of the tab to change the caption.</param>
        /// <param name="bstrCaption">New caption.</param>
        [DispId(21)]
        void SetTabCaption([In] int nTabId, [MarshalAs(UnmanagedType.BStr), In] string bstrCaption);

        /// <summary>
        /// Automation id: 22
        /// <para>Returns the ribbon backstage view object.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(22)]
        object BackstageView { [DispId(22)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Automation id: 23
        /// <para>Forces the refresh of the specified control.</para>
        /// </summary>
        /// <param name="nId">The Id of the control to refresh.</param>
        [DispId(23)]
        void RefreshControl([In] int nId);

        /// <summary>
        /// Automation id: 24
        /// <para>Sets the options for all of the command bars in this driver.</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        [DispId(24)]
        void SetOptions();

        /// <summary>
        /// Automation id: 25
        /// <para>Connects the key bindings events.</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        [DispId(25)]
        void ConnectKeyBindingsEvents();

        /// <summary>
        /// Automation id: 26
        /// <para>Disconnects the key bindings events.</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        [DispId(26)]
        void DisconnectKeyBindingsEvents();

        /// <summary>
        /// Automation id: 27
        /// <para> Returns the key assignments.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        [DispId(27)]
        IWBSystemKeyAssignments SystemKeyAssignments { [DispId(27)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Automation id: 28
        /// <para>Loads the default key bindings.</para>
        /// </summary>
        [DispId(28)]
        void LoadDefaultKeyBindings();

        /// <summary>
        /// Automation id: 29
        /// <para> Searches the quick launch for matches of a search string.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrSearchString">String to match.</param>
        /// <returns></returns>
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBQuickLaunchSearchResults Search([MarshalAs(UnmanagedType.BStr), In] string bstrSearchString);

        /// <summary>
        /// Automation id: 30
        /// <para> Returns the commands in the context tabs that match a given string.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrSearchString">The string that will be matched against the commands.</param>
        /// <returns></returns>
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBQuickLaunchSearchResults SearchContextTabs([MarshalAs(UnmanagedType.BStr), In] string bstrSearchString);

        /// <summary>
        /// Automation id: 31
        /// <para> Returns the system buttons command bar.</para>
        /// <para><para>Returns: System.Object</para></para>
        /// </summary>
        [DispId(31)]
        object SystemButton { [DispId(31)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Automation id: 32
        /// <para>Reloads the system buttons</para>
        /// </summary>
        [DispId(32)]
        void ReloadSystemButtons();

        /// <summary>
        /// Automation id: 33
        /// <para>Unloads the external tabs</para>
        /// </summary>
        [DispId(33)]
        void UnloadExternalTabs();

        /// <summary>
        /// Automation id: 34
        /// <para>Reloads the external tabs</para>
        /// </summary>
        [DispId(34)]
        void ReloadExternalTabs();

        /// <summary>
        /// Automation id: 35
        /// <para>Unloads the external automation groups</para>
        /// </summary>
        [DispId(35)]
        void UnloadExternalAutomationGroups();

        /// <summary>
        /// Automation id: 36
        /// <para>Reloads the external automation groups</para>
        /// </summary>
        [DispId(36)]
        void ReloadExternalAutomationGroups();

        /// <summary>
        /// Automation id: 37
        /// <para>Updates the external tabs</para>
        /// </summary>
        [DispId(37)]
        void UpdateExternalTabs();

        /// <summary>
        /// Automation id: 38
        /// <para>Clears the obsolete external controls</para>
        /// </summary>
        [DispId(38)]
        void ClearObsoleteExternalControls();

        /// <summary>
        /// Automation id: 39
        /// <para>Preloads the actions</para>
        /// </summary>
        [DispId(39)]
        void PreloadActions();

        /// <summary>
        /// Automation id: 40
        /// <para>Gets or sets the context tab id</para>
        /// </summary>
        [DispId(40)]
        int ContextTabId { [DispId(40)]get; [DispId(40)] [param: In] set; }

        /// <summary>
        /// Automation id: 41
        /// <para>Gets or sets the automation tab id</para>
        /// </summary>
        [DispId(41)]
        int AutomationTabId { [DispId(41)]get; [DispId(41)] [param: In] set; }

        /// <summary>
        /// Automation id: 42
        /// <para>Loads the ribbon's images</para>
        /// </summary>
        [DispId(42)]
        void LoadImages();

        /// <summary>
        /// Automation id: 43
        /// <para> Returns the commands in pane toolbars that match a given string.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrSearchString">The string that will be matched against the commands.</param>
        /// <returns></returns>
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBQuickLaunchSearchResults SearchPaneToolbars([MarshalAs(UnmanagedType.BStr), In] string bstrSearchString);

        /// <summary>
        /// Automation id: 44
        /// <para>Sets the caption of the specified ribbon tab group.</para>
        /// </summary>
        /// <param name="nTabId">Id of the tab.</param>
        /// <param name="nGroupId">Id of the group.</param>
        /// <param name="bstrCaption">New caption.</param>
        [DispId(44)]
        void SetGroupCaption([In] int nTabId, [In] int nGroupId, [MarshalAs(UnmanagedType.BStr), In] string bstrCaption);

        /// <summary>
        /// Automation id: 45
        /// <para>Updates all the toolbars</para>
        /// </summary>
        [DispId(45)]
        void UpdateToolbarControls();

        /// <summary>
        /// Automation id: 46
        /// <para>Resets the toolbars</para>
        /// </summary>
        [DispId(46)]
        void ResetToolbars();
        #endregion
    }

}
