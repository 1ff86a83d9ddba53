using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GeometryInterfaceManager
{
	/// <summary>
	/// Interface that represents the GeometryInterfaceManager General PlugIn Extension
	/// </summary>
	[Guid("d3bb10e4-d84e-4014-8641-cfbf99a5985a"), ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IGeometryInterfaceManager
	{
		/// <summary>
		/// Gets a collection of BSTRs with the list of plug-in names for
		/// a particular filter (all, import, export).
		/// </summary>
		/// <param name="eFilter">Filter.</param>
		/// <returns>Collection of BSTRs.</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names([In] eGeometryInterfaceFilter eFilter);

		/// <summary>
		/// Determines if the plug-in is running in an external process.
		/// </summary>
		/// <param name="bsName">Name of the plug-in.</param>
		/// <returns>1 if the IsRunning, 0 otherwise.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		int get_IsRunning([In, MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// Gets the plug-in with the specified name.
		/// </summary>
		/// <param name="bsName">The name of the plug-in to return.</param>
		/// <param name="bsDocName">The document name.</param>
		/// <param name="pbsActualName">Actual name of the plug-in (some plug-ins can use the same side server).</param>
		/// <param name="ppiPlugIn">A reference to the desired plug in object or null if not found.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void GetPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [MarshalAs(UnmanagedType.BStr), Out] out string pbsActualName, [MarshalAs(UnmanagedType.Interface), Out] out Melmedex.Common.Interop.WBPlugInPM.IPmPlugIn ppiPlugIn);

		/// <summary>
		/// Gets the active document for a particular plug-in.
		/// </summary>
		/// <param name="bsPlugInName">The plug in to retrieve the active document.</param>
		/// <returns>The name of the active document.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ActiveDocument([In, MarshalAs(UnmanagedType.BStr)] string bsPlugInName);

		/// <summary>
		/// Gets the type of a source file.
		/// </summary>
		/// <param name="bsFileName">The source file</param>
		/// <returns>The file type</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(5)]
		string GetSourceType([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

		/// <summary>
		/// Gets a collection of BSTRs with the list of plug-in names for
		/// a particular filter (all, import, export).
		/// </summary>
		/// <param name="eFilter">Filter.</param>
		/// <param name="bOmitInternalPlugins">Whether or not to omit internal plugins.</param>
		/// <returns>Collection of BSTRs.</returns>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names2([In] eGeometryInterfaceFilter eFilter, [In] int bOmitInternalPlugins);

		/// <summary>
		/// Signals SIM03 that some external environment changed, so cached data should be recalculated.
		/// </summary>
		/// <param name="bOmitInternalPlugins">Whether or not to omit internal plugins.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void RefreshData([In] int bOmitInternalPlugins);

		/// <summary>
		/// Gets the active document for a particular plugin.
		/// </summary>
		/// <param name="bsPIName">The plugin to retrieve the active document.</param>
		/// <param name="bOmitInternalPlugins">Whether or not to omit internal plugins.</param>
		/// <returns>The name of the active document.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(8)]
		string get_ActiveDocument2([In, MarshalAs(UnmanagedType.BStr)] string bsPIName, [In] int bOmitInternalPlugins);

		/// <summary>
		/// Gets the type of interface for a file. For example, foo.dsco is of type Interface_DesignSpace
		/// </summary>
		/// <param name="bsFile">The file name, can be a simple file name or a fully qualified file name</param>
		/// <returns>The type of interface</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		eInterfaceType GetInterfaceType([In, MarshalAs(UnmanagedType.BStr)] string bsFile);

		/// <summary>
		/// Gets the active interface to a CAD System.
		/// </summary>
		/// <param name="bOmitInternalPlugins">Whether or not to omit internal plugins.</param>
		/// <param name="ppiBSTRColl">An IAnsBSTRColl</param>
		/// <param name="ppiAttachingColl">An IAnsUINTCollection</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void get_ActiveCADInfo([In] int bOmitInternalPlugins, [MarshalAs(UnmanagedType.Interface), Out] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ppiBSTRColl, [MarshalAs(UnmanagedType.Interface), Out] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppiAttachingColl);

		/// <summary>
		/// Identifies the type of interface a plugin uses for an arbitrary CAD source type
		/// </summary>
		/// <param name="bsCADSource">The CAD source type</param>
		/// <returns>The type of interface</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		eInterfaceType GetSourceInterfaceType([In, MarshalAs(UnmanagedType.BStr)] string bsCADSource);
	}
}
