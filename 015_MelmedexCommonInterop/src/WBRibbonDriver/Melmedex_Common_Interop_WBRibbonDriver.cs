/*
 * Declares managed views of COM dual interfaces, so .NET code can call an unmanaged component
 * through runtime wrappers; no managed class implements any of them. The tab-manager interface
 * follows a create, fill, add pattern. Each Create…Info method returns an empty description object
 * that the caller fills in and passes to the matching Add… method. That method returns an id or an
 * id-and-key object, and Remove… later takes the tab, group and parent ids. The actions interface
 * maps application-and-action name pairs to integer ids and string keys. The two callback
 * interfaces take object ids, method names and argument collections.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// WBDynamicMenuItemsInfo
namespace Melmedex.Common.Interop.WBRibbonDriver
{
	/// <summary>
	/// The Guid is the interface id the runtime asks for through QueryInterface when a COM object
	/// is cast to this type. Because the interface is dual, early-bound calls go through the vtable
	/// in declaration order, so reordering or inserting members shifts every later slot and calls
	/// the wrong native method. Late-bound IDispatch callers use the DispIds instead.
	/// </summary>
	[Guid("650aac82-2d16-4ae2-8311-d0920d93c665")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBDynamicMenuItemsInfo
	{
		/// <summary>
		/// Getter and setter share DispId 1: IDispatch tells them apart by the property-get or
		/// property-put invoke flag, while early-bound calls use two vtable slots, getter first.
		/// </summary>
		[DispId(1)]
		int TabId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			// InternalCall leaves the body to the runtime, which forwards the call to the COM
			// object. PreserveSig is not set, so a failing HRESULT from the native side comes back
			// as a managed exception.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int GroupId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// With TabId and GroupId, this gives the three placement ids that RemoveDynamicMenuItems
		/// takes back as its first three arguments.
		/// </summary>
		[DispId(3)]
		int ParentId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		string ExtensionName
		{
			// Strings cross as BSTRs. On get, the marshaller copies the returned BSTR into a
			// managed string and frees it. On set, it allocates a BSTR for the duration of the
			// call.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(5)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(7)]
		string Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(8)]
		string Tooltip
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so callers reach the filter collection through the object
		/// handed back and cannot assign a different one.
		/// </summary>
		[DispId(9)]
		Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// This property and the four after it are likewise get-only, each returning an interface
		/// pointer to a callback object that the caller works with in place.
		/// </summary>
		[DispId(10)]
		IWBActionCallbacks ActionCallbacks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(11)]
		IWBVisibilityCallbacks VisibilityCallbacks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(12)]
		IWBCheckStateCallbacks CheckStateCallbacks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(13)]
		IWBIgnoreItemCallbacks IgnoreItemCallbacks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(14)]
		IWBCustomFillCallbacks CustomFillCallbacks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}

// WBExternalActions
namespace Melmedex.Common.Interop.WBRibbonDriver
{
	/// <summary>
	/// Dual like the others, so member order fixes the vtable slots here too. An action can be
	/// addressed three ways: by application-and-action name pair, by integer id, or by string key.
	/// The lookup methods convert between these forms.
	/// </summary>
	[Guid("ae8339d7-d3f8-4ac7-aa66-db29995cb26d")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBExternalActions
	{
		/// <summary>
		/// StartingActionId and EndingActionId are plain read-write ints in this declaration; it
		/// states no relation between them and the ids that registration hands out.
		/// </summary>
		[DispId(1)]
		int StartingActionId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int EndingActionId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// The int result travels in the COM out-retval slot, while the method's own HRESULT is
		/// checked by the marshaller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		int GetNextAvailableActionId();

		/// <summary>
		/// In a COM interop signature, bool marshals as VARIANT_BOOL by default, so true crosses as
		/// -1 and false as 0. RegisterAction returns the id the component picks, whereas
		/// RegisterActionWithId takes the id from the caller and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		int RegisterAction([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string bstrActionName, [In] bool vntbMemorize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void RegisterActionWithId([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string bstrActionName, [In] bool vntbMemorize, [In] int nActionId);

		/// <summary>
		/// The three single-action removal routes mirror the three addressing forms: this one takes
		/// the name pair, the next the id, and the one after that a key such as GetKey returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void UnregisterAction([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string bstrActionName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void UnregisterActionById([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void UnregisterActionByKey([In][MarshalAs(UnmanagedType.BStr)] string bstrActionKey);

		/// <summary>
		/// UnregisterAllDynamicActions, RemoveAllActions and RemoveActionsOfApplication act on
		/// groups of actions rather than on one id, key or name pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void UnregisterAllDynamicActions();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void RemoveAllActions();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void RemoveActionsOfApplication([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		int GetActionId([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string bstrActionName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetApplicationName([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetActionName([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetKey([In] int nActionId);

		/// <summary>
		/// GetActionsCount takes no argument, while GetApplicationCount takes an application name;
		/// both return the count as an int retval.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		int GetActionsCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		int GetApplicationCount([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName);

		/// <summary>
		/// The Has… methods return bool as VARIANT_BOOL, letting a caller test a name pair, id,
		/// application or key before a Get… or Unregister… call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		bool HasAction([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string bstrActionName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		bool HasActionId([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		bool HasApplication([In][MarshalAs(UnmanagedType.BStr)] string bstrApplicationName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		bool HasKey([In][MarshalAs(UnmanagedType.BStr)] string bstrKey);

		/// <summary>
		/// The path is passed as a BSTR. Any failure the native side reports as an HRESULT reaches
		/// the caller as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void ExportActionsToFile([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void ImportActionsFromFile([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void PrintActionsInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);
	}
}

// WBExternalTabManager
namespace Melmedex.Common.Interop.WBRibbonDriver
{
	/// <summary>
	/// Each Add… method takes the same info interface type that its Create… partner returns, and
	/// each kind of item has a Remove… entry next to it. Keep new entries in that triple order so
	/// existing vtable slots do not move.
	/// </summary>
	[Guid("cf1e0dfb-10a3-4be7-9ed1-3673028f32cf")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBExternalTabManager
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBTabInfo CreateTabInfo();

		/// <summary>
		/// AddTab and AddGroup return a bare int id, while the item-level Add… methods return an
		/// IWBIdKeyInfo. RemoveTab needs only the tab id, and RemoveGroup needs the tab and group
		/// ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		int AddTab([In][MarshalAs(UnmanagedType.Interface)] IWBTabInfo pTabInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveTab([In] int nTabId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBGroupInfo CreateGroupInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		int AddGroup([In][MarshalAs(UnmanagedType.Interface)] IWBGroupInfo pGroupInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void RemoveGroup([In] int nTabId, [In] int nGroupId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBButtonInfo CreateButtonInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBIdKeyInfo AddButton([In][MarshalAs(UnmanagedType.Interface)] IWBButtonInfo pButtonInfo);

		/// <summary>
		/// Item removal takes four ids in the order tab, group, parent, item, the same order as the
		/// TabId, GroupId and ParentId properties of IWBDynamicMenuItemsInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void RemoveButton([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nButtonId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBButtonMenuInfo CreateButtonMenuInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBIdKeyInfo AddButtonMenu([In][MarshalAs(UnmanagedType.Interface)] IWBButtonMenuInfo pButtonMenuInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void RemoveButtonMenu([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nButtonMenuId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBComboBoxDropDownInfo CreateComboBoxDropDownInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBIdKeyInfo AddComboBoxDropDown([In][MarshalAs(UnmanagedType.Interface)] IWBComboBoxDropDownInfo pComboBoxDropDownInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void RemoveComboBoxDropDown([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nComboBoxId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBComboBoxDropDownListInfo CreateComboBoxDropDownListInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBIdKeyInfo AddComboBoxDropDownList([In][MarshalAs(UnmanagedType.Interface)] IWBComboBoxDropDownListInfo pComboBoxDropDownListInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void RemoveComboBoxDropDownList([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nComboBoxId);

		/// <summary>
		/// Create, Add and Remove for IWBDynamicMenuItemsInfo, whose properties are declared at the
		/// top.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBDynamicMenuItemsInfo CreateDynamicMenuItemsInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBIdKeyInfo AddDynamicMenuItems([In][MarshalAs(UnmanagedType.Interface)] IWBDynamicMenuItemsInfo pDynamicMenuItemsInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void RemoveDynamicMenuItems([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nDynamicMenuItemsId);
	}
}

// WBGetMethodCallbacks
namespace Melmedex.Common.Interop.WBRibbonDriver
{
	/// <summary>
	/// AddCallback sends an object id, a method name, an argument collection and the pyModue string
	/// to the component in one call. Clear takes no arguments.
	/// </summary>
	[Guid("e48b252e-f479-4edb-bb4f-b51d4d9512b5")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBGetMethodCallbacks
	{
		/// <summary>
		/// pArgs is marshalled as an interface pointer, so the native side receives a reference to
		/// the caller's collection, not a copy of it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void AddCallback([In][MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In][MarshalAs(UnmanagedType.BStr)] string methodName, [In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In][MarshalAs(UnmanagedType.BStr)] string pyModue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Clear();
	}
}

// WBGetTextMethodCallbacks
namespace Melmedex.Common.Interop.WBRibbonDriver
{
	/// <summary>
	/// Same members, signatures and DispIds as IWBGetMethodCallbacks but a different Guid. The
	/// runtime therefore treats the two as unrelated interfaces, and an object cast to one cannot
	/// be used as the other.
	/// </summary>
	[Guid("5b6fea53-13d9-4f0c-95ef-1415a49dd7ff")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBGetTextMethodCallbacks
	{
		/// <summary>
		/// As in IWBGetMethodCallbacks, the three strings go as BSTRs and pArgs as an interface
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void AddCallback([In][MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In][MarshalAs(UnmanagedType.BStr)] string methodName, [In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In][MarshalAs(UnmanagedType.BStr)] string pyModue);

		/// <summary>
		/// DispId 2 here is independent of DispId 2 on the other callback interface, because
		/// dispatch ids are only looked up within one interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Clear();
	}
}
