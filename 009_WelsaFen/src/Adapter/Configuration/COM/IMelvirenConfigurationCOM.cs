/*
 * Declares an IUnknown-based COM interface for a configuration, which exposes its child components
 * as an assembly reference collection and is passed to the engine factory methods in IWelsaFenCOM.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelsaFen.Adapter.Configuration.COM {
	/// <summary>
	/// IMelvirenConfigurationCOM
	/// </summary>
	/// <exclude />
	[ComImport(), Guid("30870043-d09f-4571-a350-55c8e3cc0415"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenConfigurationCOM
	{
		/// <summary>
		/// Calls go through vtable slots in declaration order, so this method fills the first slot
		/// after IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetHandle(IntPtr DONOTUSE);

		/// <summary>
		/// Accesses WelsaFen.ReferenceManager.COM.IMelvirenAssemblyReferenceCOMColl.
		/// </summary>
		/// <exclude />
	  ReferenceManager.COM.IMelvirenAssemblyReferenceCOMColl ChildComponents
	  {
		// The interface pointer returned here is wrapped as a managed object on each get.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	  }
	}
}
