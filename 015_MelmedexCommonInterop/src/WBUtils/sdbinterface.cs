/*
 * Declares managed views of six COM interfaces so .NET code can call native components through
 * runtime-callable wrappers; no member has a body, so all behavior lives in the COM objects. Five
 * are dual interfaces, reachable by vtable or by IDispatch with the DispId numbers. The MarshalAs
 * attributes fix the native types: strings as BSTR, Struct objects as VARIANT, and others as
 * interface or IDispatch pointers. Vtable slots follow declaration order, so reordering or
 * inserting members breaks calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBUtils
{
	[ComImport()]
	[Guid("AFDECDA3-C6E5-47C9-B656-5B98356B1FD2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBInformer
	{
		[DispId(1)]
		void InformPacket([In, MarshalAs(UnmanagedType.Interface)] IWBInformerPacket packet);
		/// <summary>
		/// The optional defaults exist only in C# metadata, so callers that omit them send an empty
		/// BSTR and 0; hr travels as an HRESULT.
		/// </summary>
		[DispId(2)]
		void InformMessage([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] int lineNo, [In, MarshalAs(UnmanagedType.BStr)] string message = "", [In, MarshalAs(UnmanagedType.Error)] int hr = 0);
		[DispId(3)]
		IWBInformerPacket LastPacket { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Returned as a raw IDispatch typed object, so callers need late binding or a cast to a
		/// known interface.
		/// </summary>
		[DispId(4)]
		object OnErrorState { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	[ComImport()]
	[Guid("C3711D81-04FA-46AC-9F24-53ADF4926EFE")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBInformerEventArgs
	{
		[DispId(1)]
		int StatusCode { get; }
		[DispId(2)]
		string ErrorString { [return: MarshalAs(UnmanagedType.BStr)] get; }
	}

	[ComImport()]
	[Guid("02B9CDB4-F016-405D-BD24-1A4736BD0DE2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBInformerPacket
	{
		[DispId(1)]
		string FileName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)]
		int LineNumber { get; [param: In] set; }
		[DispId(3)]
		string UserMessage { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Typed uint, unlike the int StatusCode on IWBInformerEventArgs, so a code of 0x80000000
		/// reads as 2147483648 here but -2147483648 there.
		/// </summary>
		[DispId(4)]
		uint StatusCode { get; [param: In] set; }
	}

	[ComImport()]
	[Guid("294A2D2A-25D9-4F48-B494-BC6605812840")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBLocale
	{
		[DispId(1)]
		object InstalledLocales { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(2)]
		int Locale { get; [param: In] set; }
		[DispId(3)]
		void SetInitialLocale();
		[DispId(4)]
		void SetLocaleByInstallDir([In, MarshalAs(UnmanagedType.BStr)] string installDir);
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocale();
		/// <summary>
		/// Any value can be boxed into the VARIANT argument.
		/// </summary>
		[DispId(6)]
		double CurrentLocaleString2Double([In, MarshalAs(UnmanagedType.Struct)] object varString);
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Double2CurrentLocaleString([In] double pRetDouble);
		[DispId(8)]
		bool NumberStringHasGroupSeparator([In, MarshalAs(UnmanagedType.Struct)] object varString);
	}

	[ComImport()]
	[Guid("2112FE77-D52D-4C37-8BAC-A514F05EBB87")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBMemoryHelper
	{
		[DispId(1)]
		uint GetPageFaultCount([In] uint dwProcessId);
		/// <summary>
		/// IntPtr carries a pointer-sized count, 32 bits in a 32-bit process and 64 in a 64-bit
		/// one; read it with ToInt64.
		/// </summary>
		[DispId(2)]
		IntPtr GetPeakWorkingSetSize([In] uint dwProcessId);
		[DispId(3)]
		IntPtr GetWorkingSetSize([In] uint dwProcessId);
		[DispId(4)]
		IntPtr GetQuotaPeakPagedPoolUsage([In] uint dwProcessId);
		[DispId(5)]
		IntPtr GetQuotaPagedPoolUsage([In] uint dwProcessId);
		[DispId(6)]
		IntPtr GetQuotaPeakNonPagedPoolUsage([In] uint dwProcessId);
		[DispId(7)]
		IntPtr GetQuotaNonPagedPoolUsage([In] uint dwProcessId);
		[DispId(8)]
		IntPtr GetPagefileUsage([In] uint dwProcessId);
		[DispId(9)]
		IntPtr GetPeakPagefileUsage([In] uint dwProcessId);
		[DispId(10)]
		IntPtr GetPagefileUsageMB([In] uint dwProcessId);
	}

	/// <summary>
	/// IUnknown-only, so callers bind through the vtable and the DispId values are not used for
	/// late binding.
	/// </summary>
	[ComImport]
	[Guid("2A5752E8-DD2C-4839-8F60-89AF8F0670B8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBPreferenceChangedItem
	{
		[DispId(1)]
		string PreferenceId { [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(2)]
		object OldValue { [return: MarshalAs(UnmanagedType.Struct)] get; }
		[DispId(3)]
		object NewValue { [return: MarshalAs(UnmanagedType.Struct)] get; }
	}
}
