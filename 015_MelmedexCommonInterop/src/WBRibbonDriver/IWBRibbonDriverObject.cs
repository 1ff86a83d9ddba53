/*
 * Declares the managed view of a COM dual interface for a ribbon driver object. The runtime
 * forwards each member to the native object through this interface's IID, either by vtable slot or
 * by IDispatch with the given DispId. Settable properties take IDispatch objects, BSTR strings, a
 * logical-type enum, flags and an owner handle. Read-only properties hand back the driver's
 * collections, managers and IAnsDelegate objects. The methods parse an XML file and query or run
 * actions by integer id. Declaration order fixes vtable slots for an imported interface, so
 * reordering or inserting members misroutes every later call.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID used in QueryInterface when a COM object is cast to this interface, so
    /// it must match the native definition exactly.
    /// </summary>
    [ComImport()]
    [Guid("a711541b-be01-4dc4-b3ef-c61d00d059ff")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRibbonDriverObject

    {
        /// <summary>
        /// Getter and setter share DispId 1 so late-bound property get and put reach the same
        /// member; the value must expose IDispatch when passed in.
        /// </summary>
        [DispId(1)]
        object WBScriptForDebug
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        object StringTable
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(3)]
        object PreferenceManager
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The path goes over as a BSTR; without PreserveSig, a failing HRESULT from the native
        /// parse surfaces as an exception rather than a return code.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ParseXml([In] [MarshalAs(UnmanagedType.BStr)] string bsXmlFilePath);

        /// <summary>
        /// Only a getter is declared, so managed code can read this collection but cannot replace
        /// it through this interface.
        /// </summary>
        [DispId(5)]
        IWBImagePathCollection ImagePathCollection
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        IWBCommandBarsCollection CommandBarsCollection
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A null managed string goes across as a null BSTR, which the native side receives with no
        /// characters.
        /// </summary>
        [DispId(7)]
        string ActiveFilter
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The WBLogicalType value crosses as its underlying integer, so its members must keep the
        /// numbers the native side expects.
        /// </summary>
        [DispId(8)]
        WBLogicalType ActiveFilterType
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(9)]
        string BinFolder
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(10)]
        string Locale
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Getter-only, so the delegate object itself cannot be swapped from managed code; only the
        /// returned object can be worked with.
        /// </summary>
        [DispId(11)]
        IAnsDelegate OnBeforeCommand
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12)]
        IAnsDelegate OnAfterCommand
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(13)]
        IWBObjectMap ObjectMap
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(14)]
        IWBExternalActions ExternalActions
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes a plain integer id and returns the caption as a BSTR that the interop layer turns
        /// into a managed string.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayCaption([In] int nDisplayId);

        /// <summary>
        /// With no MarshalAs, a bool in a COM interface method marshals as VARIANT_BOOL, so the
        /// native side must return that type.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool DoesActionExist([In] int nActionId);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetEnabledState([In] int nActionId);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCheckedState([In] int nActionId);

        /// <summary>
        /// Runs an action chosen by integer id; a failing HRESULT from the native side becomes an
        /// exception here.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteAction([In] int nActionId);

        /// <summary>
        /// Unlike ExecuteAction, this takes the control object itself, passed late-bound as
        /// IDispatch, instead of an action id.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteActionForControl([In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispatchControl);

        [DispId(21)]
        IWBExternalTabManager ExternalTabManager
        {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(22)]
        IWBActionManager ActionManager
        {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The icon name goes in as a BSTR and the resolved path comes back as a BSTR.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIconPath([In] [MarshalAs(UnmanagedType.BStr)] string bstrIcon);

        [DispId(24)]
        IWBRibbonListenerExternalObjectMap RibbonListenerExternalObjectMap
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Both the control argument and the returned rectangle object are late-bound IDispatch, so
        /// callers reach their members through dispatch.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetRect([In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispCommandBarControl);

        [DispId(26)]
        bool LoadAllImages
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(27)]
        object DragDropHandler
        {
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(28)]
        IAnsDelegate OnTabChanged
        {
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(29)]
        bool ToolbarCustomizationShowAllCategories
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// IntPtr matches the native pointer width, 4 bytes in a 32-bit process and 8 in a 64-bit
        /// one, so the handle is not truncated.
        /// </summary>
        [DispId(30)]
        IntPtr hWndOwner
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
