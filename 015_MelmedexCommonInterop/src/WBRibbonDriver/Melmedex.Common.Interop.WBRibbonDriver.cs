/*
 * Declares three dual COM interfaces for a host's action system: one registers callbacks, one
 * describes a single action, and one manages the set of actions. The manager returns IWBActionInfo
 * objects looked up by integer id or by string key. GetActionIdForKey turns a key into the id that
 * the manager's state, execute and update methods expect. Because each interface is ComImport and
 * dual, it can be called early-bound through its vtable, where declaration order fixes each
 * member's slot, or late-bound through the DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
	/// <summary>
	/// The vtable slots follow declaration order, so reordering, inserting or removing members here
	/// would make calls reach the wrong native methods.
	/// </summary>
	[ComImport]
	[Guid("d98bf45c-74a3-4c29-8adb-8f83b55f4152")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBActionCallbacks
	{
		/// <summary>
		/// The three strings are sent as BSTRs, and pArgs crosses as an interface pointer to the
		/// collection object rather than as a copy of its contents.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void AddCallback([In, MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In, MarshalAs(UnmanagedType.BStr)] string methodName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In, MarshalAs(UnmanagedType.BStr)] string pyModue);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void Clear();
	}

	/// <summary>
	/// All members are read-only properties, so an IWBActionInfo obtained from the manager cannot
	/// change the action itself. Changes go through IWBActionManager's Update methods instead.
	/// </summary>
	[ComImport]
	[Guid("92c9b06a-438e-428e-9d6b-740b10b58a44")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBActionInfo
	{
		[DispId(1)]
		int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
			get;
		}

		[DispId(2)]
		string Key
		{
			// Each string getter receives a BSTR, which the marshaler converts into a managed
			// string and then frees.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		string StringId
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		string Icon
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		string IconFullPath
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(6)]
		string TipId
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(7)]
		string KeyBinding
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(8)]
		string PreferenceName
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(9)]
		string HelpId
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(10)]
		string VideoId
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(11)]
		string TranslatedCaption
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(12)]
		string HtmlTooptipText
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(13)]
		string TranslatedTooltip
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// A bool in a COM interface marshals as VARIANT_BOOL by default, so the native side
		/// reports true as -1 rather than 1.
		/// </summary>
		[DispId(14)]
		bool TransactionFlag
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
			get;
		}
	}
	[ComImport]
	[Guid("439e81f4-7509-4cb0-b35f-af78ae9a99df")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBActionManager
	{
		/// <summary>
		/// The returned interface pointer is wrapped in a runtime callable wrapper, which keeps the
		/// native action-info object alive while the wrapper is referenced.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBActionInfo GetActionInfoById([In] int nId);

		/// <summary>
		/// This lookup takes the string key, whereas the methods below take the integer id. Use
		/// GetActionIdForKey to convert a key into that id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBActionInfo GetActionInfoByKey([In, MarshalAs(UnmanagedType.BStr)] string bstrKey);

		/// <summary>
		/// The native VARIANT_BOOL result is converted to a managed bool, so any nonzero value
		/// reads as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(3)]
		bool DoesActionExist([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		bool GetEnabledState([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		bool GetCheckedState([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		void ExecuteAction([In] int nActionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(7)]
		void LoadImagePathsInActions();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(8)]
		void UpdateCaption([In] int nActionId, [In, MarshalAs(UnmanagedType.BStr)] string bstrCaption);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(9)]
		void UpdateTooltip([In] int nActionId, [In, MarshalAs(UnmanagedType.BStr)] string bstrTooltip);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(10)]
		void UpdateImage([In] int nActionId, [In, MarshalAs(UnmanagedType.BStr)] string bstrImageName);

		/// <summary>
		/// This method converts a string key into the integer id that DoesActionExist,
		/// ExecuteAction and the Update methods take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(11)]
		int GetActionIdForKey([In, MarshalAs(UnmanagedType.BStr)] string bstrKey);

		/// <summary>
		/// The flag goes in as a VARIANT_BOOL and is not copied back. TransactionFlag on
		/// IWBActionInfo exposes the same kind of value for reading.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(12)]
		void UpdateTransactionFlag([In] int nActionId, [In] bool vntbTransactionFlag);
	}
}
