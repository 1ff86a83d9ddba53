using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using WelsaFen.ReferenceManager.COM;
using WelsaFen.Adapter.Configuration.COM;
using Melviren.ComponentSystem.Interop;

namespace WelsaFen.Engine.COM {
	/// <summary>
	/// Interface returned by the CoCreate call on Engine.
	/// </summary>
	[ComImport(), Guid("bea4da4b-49f0-4ed3-ac4f-57383fb0387f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWelsaFenCOM {
	  /// <summary>
		/// Creates an instance of an Engine 
		/// </summary>
		/// <returns>The instance of Engine created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWelsaFenEngineCOM CreateEngine();
	  /// <summary>
		/// Creates an instance of an Engine using the geometry contained in a configuration
		/// </summary>
		/// <param name="configuration">
		/// Configuration object returned by the selection adapter. It defines the 
		/// geometry to be accessed by all queries and updates made to the engine.
		/// </param>
		/// <returns>The instance of Engine created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWelsaFenEngineCOM CreateEngineWithConfiguration(
		  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenConfigurationCOM configuration);
	  /// <summary>
		/// Create a configuration query object to query for geometry dependant information and components.
		/// </summary>
		/// <param name="configuration">
		/// Configuration object returned by the selection adapter. It defines the 
		/// geometry to be accessed by all queries and updates made to the engine.
		/// </param>
		/// <returns>The query created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenConfigurationQueryCOM CreateConfigurationQuery(
		  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenConfigurationCOM configuration);
	  /// <summary>
		/// Creates a component query engine to query information about components.
		/// </summary>
		/// <param name="configuration">
		/// Configuration object returned by the selection adapter. It defines the 
		/// geometry to be accessed by all queries and updates made to the engine.
		/// </param>
		/// <returns>The query engine created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMimeLixonentQueryEngineCOM CreateComponentQueryEngine(
		  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenConfigurationCOM configuration);
	  /// <summary>
		/// Creates an attribute query engine to query information about attribute on different entities.
		/// </summary>
		/// <param name="configuration">
		/// Configuration object returned by the selection adapter. It defines the 
		/// geometry to be accessed by all queries and updates made to the engine.
		/// </param>
		/// <returns>The query engine created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenAttributeQueryEngineCOM CreateAttributeQueryEngine(
		  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenConfigurationCOM configuration);

	  /// <summary>
		/// Creates a public parameter query engine to get information about public parameters
		/// </summary>
		/// <returns>The query engine created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsParameterQueryEngineCOM CreateParameterQueryEngine();

	  /// <summary>
		/// Gets the part manager.
		/// </summary>
		/// <returns>The part manager</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPartMgr GetPartManager();
	  /// <summary>
		/// Gets the reference manager.
		/// </summary>
		/// <returns>The reference manager</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenReferenceManagerCOM GetReferenceManager();
	}
}
