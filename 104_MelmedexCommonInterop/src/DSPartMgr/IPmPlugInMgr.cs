/*
 * Declares a COM dual interface for working with plug-ins by name: listing names under a filter,
 * checking whether one is running, fetching an instance for a document, looking up active
 * documents and import types for files, and setting the target application. Strings cross as BSTRs
 * and collections come back as COM interfaces.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.WBPlugInPM;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("6c08a343-7a76-457f-8e1c-824e45b300fc")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmPlugInMgr
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsBSTRColl get_Names([In] ePlugInFilter eFilter);

		/// <summary>
		/// The result is an int rather than a bool, so the caller has to interpret the value.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_IsRunning([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// Both results come back through out parameters, a name string and the plug-in interface,
		/// so the call itself returns nothing.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPlugIn([In] [MarshalAs(UnmanagedType.BStr)] string bsName, [In] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [MarshalAs(UnmanagedType.BStr)] out string pbsActualName, [MarshalAs(UnmanagedType.Interface)] out IPmPlugIn piPlugIn);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ActiveDocument([In][MarshalAs(UnmanagedType.BStr)] string bsPIName);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSourceType([In] [MarshalAs(UnmanagedType.BStr)] string bsFile);

		/// <summary>
		/// This takes the same filter as get_Names plus an extra int argument, and
		/// get_ActiveDocument2 follows the same pattern.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsBSTRColl get_Names2([In] ePlugInFilter eFilter, [In] int bOmitInternalPlugins);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RefreshData([In] int bOmitInternalPlugins);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ActiveDocument2([In] [MarshalAs(UnmanagedType.BStr)] string bsPIName, [In] int bOmitInternalPlugins);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		eImportType GetImportType([In][MarshalAs(UnmanagedType.BStr)] string bsFile);

		/// <summary>
		/// Despite the get_ prefix this returns nothing directly: a string collection and an
		/// unsigned integer collection come back through out parameters.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void get_ActiveCADInfo([In] int bOmitInternalPlugins, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl pBSTRColl, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pAttachingColl);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		eImportType GetSourceImportType([In] [MarshalAs(UnmanagedType.BStr)] string bsCADSource);

		/// <summary>
		/// There is no getter, so the value cannot be read back through this interface.
		/// </summary>
		[DispId(13)]
		eTargetApp TargetApp
		{
			[DispId(13)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
