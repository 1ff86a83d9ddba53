/*
 * Declares the dual COM interface of a plug-in manager. It lists plug-in names by filter, reports
 * whether a named plug-in is running, and hands out plug-in objects with their actual names. It
 * also maps files and CAD sources to import types and describes active documents and CAD
 * information. Calls reach the COM object through the vtable in declaration order, or through
 * IDispatch by DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("180C2658-6595-471D-A541-EB1C75814976")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IPmPlugInMgr
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names([In] ePlugInFilter eFilter);

		/// <summary>
		/// The running state comes back as a 32-bit integer rather than a marshaled bool, so
		/// callers compare it with zero.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_IsRunning([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// Both results come back through out parameters, a BSTR name and an interface pointer, so
		/// callers must declare both.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPlugIn([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In][MarshalAs(UnmanagedType.BStr)] string bsDocName, [MarshalAs(UnmanagedType.BStr)] out string pbsActualName, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.WBPlugInPM.IPmPlugIn ppiPlugIn);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ActiveDocument([In][MarshalAs(UnmanagedType.BStr)] string bsPlugInName);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSourceType([In][MarshalAs(UnmanagedType.BStr)] string bsFileName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names2([In] ePlugInFilter eFilter, [In] int bOmitInternalPlugins);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RefreshData([In] int bOmitInternalPlugins);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ActiveDocument2([In][MarshalAs(UnmanagedType.BStr)] string bsPIName, [In] int bOmitInternalPlugins);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		eImportType GetImportType([In][MarshalAs(UnmanagedType.BStr)] string bsFile);

		/// <summary>
		/// Despite its get_ name, this fills two out collections, one of strings and one of
		/// unsigned integers, instead of returning a value.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void get_ActiveCADInfo([In] int bOmitInternalPlugins, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ppiBSTRColl, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppiAttachingColl);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		eImportType GetSourceImportType([In][MarshalAs(UnmanagedType.BStr)] string bsCADSource);

		/// <summary>
		/// Only a setter is declared, so the target application cannot be read back through this
		/// interface.
		/// </summary>
		[DispId(13)]
		Melmedex.Common.Interop.WBPlugInPM.eTargetApp TargetApp
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
