/*
 * Declares the COM interface that IMelvirenConfigurationUpdaterCOM.GetFaceEdgeLoop and
 * GetVolumeShell hand back for one face loop or volume shell. A caller reads the frame
 * classification and then fetches two collections, one of senses and one of topology references.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using WelsaFen.ReferenceManager.COM;
using Melviren.ComponentSystem.Interop;

namespace WelsaFen.Engine.COM {
	/// <summary>
	/// Both methods report only through out parameters, and with IUnknown-based calls their
	/// declaration order fixes the vtable slot each one reaches.
	/// </summary>
	[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("83bcd7c1-33be-453e-87a9-4d00e4571db6")]
	public interface IMelvirenConfigurationUpdaterFrameInfoCOM {
	  /// <summary>
		/// Gets the frame classification
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFrameClassification(out global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrFrameClass eClass);
	  /// <summary>
		/// Gets the sense and entity information corresponding to the frame
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEntityInfo(
	    [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl senses,
	    [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl entityRefKeySize);
	}
}
