/*
 * Wraps the COM object that drives a ribbon and its toolbars. It exposes the ribbon, the backstage
 * view and the system button as late-bound IDispatch objects. It also loads, reloads, clears and
 * captions tabs and groups, loads toolbars, shows context menus and mini toolbars, runs searches,
 * and saves or loads state. Every member is extern, so each call goes to the COM object, which
 * holds the state these calls share. Typed results such as IWBCommandBarCollection and
 * IWBCommandBar link this wrapper to the collection and bar wrappers in this namespace.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.Versioning;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// Creating this class with new has the runtime create the COM object registered under this
    /// Guid. With ClassInterface None, calls reach it only through IWBCommandBars.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("d6918153-8718-4bcd-abb1-1272ca621e50")]
    public class _WBCommandBarsClass : IWBCommandBars
    {
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The result is a bare IDispatch object, and its type is not fixed by this declaration, so
        /// callers bind to it late or cast it.
        /// </summary>
        [DispId(2)]
        public virtual extern object CommandBars { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        public virtual extern object CommandBarsGlobalSettings { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Unlike the IDispatch properties, this one returns a typed interface pointer. Callers can
        /// use it directly with the Add, get_Item, Remove and AddCommandBar members declared by
        /// _WBCommandBarCollectionClass.
        /// </summary>
        [DispId(4)]
        public virtual extern IWBCommandBarCollection CommandBarCollection { [return: MarshalAs(UnmanagedType.Interface)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object LoadRibbon();
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object ReloadRibbon();
        /// <summary>
        /// Tab and control members take plain int ids. Nothing on the managed side checks them, so
        /// any range rule is enforced only by the COM object.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadRibbonTab([In] int nId);
        [DispId(8)]
        public virtual extern object RibbonBar { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBCommandBar LoadToolbar([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBCommandBar ReloadToolbar([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectEvents();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectEvents();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveState();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadState();
        /// <summary>
        /// The two positions are object parameters marshaled as VARIANTs, so a caller passes a
        /// boxed value that the runtime converts to a VARIANT. The three bool flags carry no
        /// MarshalAs, so they use the COM interop default of VARIANT_BOOL, which sends true as -1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBContextMenuMiniToolbar DisplayContextMenu([In, MarshalAs(UnmanagedType.Struct)] object vntXPos, [In, MarshalAs(UnmanagedType.Struct)] object vntYPos, [In, MarshalAs(UnmanagedType.BStr)] string bstrMenuToLoad, [In, MarshalAs(UnmanagedType.BStr)] string miniToolbarToLoad, [In] bool vntbShowContextMenu, [In] bool vntbPopulateOnlyEnabledItemsMenu, [In] bool vntbPopulateOnlyEnabledItemsMiniToolbar);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRibbonBarHeight([In] int height);
        /// <summary>
        /// The getter and setter share DispId 17, so together they form one COM property with a
        /// read and a write accessor.
        /// </summary>
        [DispId(17)]
        public virtual extern RibbonTheme Theme { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearRibbonTab([In] int nId);
        /// <summary>
        /// Unlike ReloadRibbonTab, this call takes a second id alongside the tab id, and both go
        /// through as plain ints.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadContextTab([In] int nId, [In] int nDisplayId);
        /// <summary>
        /// The result is a late-bound IDispatch here, while DisplayContextMenu returns the typed
        /// IWBContextMenuMiniToolbar.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object DisplayMiniToolbar([In, MarshalAs(UnmanagedType.BStr)] string miniToolbarToLoad, [In] bool vntbShow, [In] bool vntbPopulateOnlyEnabledItems);
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTabCaption([In] int nTabId, [In, MarshalAs(UnmanagedType.BStr)] string bstrCaption);
        [DispId(22)]
        public virtual extern object BackstageView { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshControl([In] int nId);
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOptions();
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectKeyBindingsEvents();
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectKeyBindingsEvents();
        [DispId(27)]
        public virtual extern IWBSystemKeyAssignments SystemKeyAssignments { [return: MarshalAs(UnmanagedType.Interface)] [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadDefaultKeyBindings();
        /// <summary>
        /// Search, SearchContextTabs and SearchPaneToolbars each send the text as a BSTR and return
        /// a typed IWBQuickLaunchSearchResults. A null string is marshaled as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBQuickLaunchSearchResults Search([In, MarshalAs(UnmanagedType.BStr)] string bstrSearchString);
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBQuickLaunchSearchResults SearchContextTabs([In, MarshalAs(UnmanagedType.BStr)] string bstrSearchString);
        [DispId(31)]
        public virtual extern object SystemButton { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadSystemButtons();
        /// <summary>
        /// External tabs and external automation groups each come with an Unload and a Reload call
        /// taking no arguments.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnloadExternalTabs();
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadExternalTabs();
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnloadExternalAutomationGroups();
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadExternalAutomationGroups();
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateExternalTabs();
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearObsoleteExternalControls();
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreloadActions();
        /// <summary>
        /// ContextTabId and AutomationTabId are read-write int properties, with the getter and
        /// setter of each sharing one DispId.
        /// </summary>
        [DispId(40)]
        public virtual extern int ContextTabId { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(41)]
        public virtual extern int AutomationTabId { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadImages();
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBQuickLaunchSearchResults SearchPaneToolbars([In, MarshalAs(UnmanagedType.BStr)] string bstrSearchString);
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGroupCaption([In] int nTabId, [In] int nGroupId, [In, MarshalAs(UnmanagedType.BStr)] string bstrCaption);
        [DispId(45), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateToolbarControls();
        /// <summary>
        /// The DispIds across this class mirror the members of the COM type. Late-bound callers
        /// find each member by that number, so a changed or reused DispId sends the call to a
        /// different member.
        /// </summary>
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetToolbars();
    }
}
