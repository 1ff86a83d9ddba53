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
	/// An interface to query topological entities of a model and return references to them.
	/// </summary>
	[ComImport(), Guid("f7f47bde-5554-47b2-ac92-4abfb53291c5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenConfigurationUpdaterCOM {

	  /// <summary>
		/// Gets the vertices of the edge
		/// </summary>
		/// <param name="pEdgeTopoRef">The edge reference whose end vertices need to be retrieved</param>
		/// <returns>An array of vertices references corresponding to the end vertices of the edge. Return value of type Null if error occurs</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeVertices([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM pEdgeTopoRef,
		  [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl vertexTopoRefs);
	  /// <summary>
		/// Gets the faces of the edge
		/// </summary>
		/// <param name="pEdgeTopoRef">The edge reference whose end faces need to be retrieved</param>
		/// <returns>An array of face references corresponding to the end faces of the edge. Return value of type Null if error occurs</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeFaces([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM pEdgeTopoRef,
		  [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl faceTopoRefs);
	  /// <summary>
		/// Gets the owner bodies of the entity
		/// </summary>
		/// <param name="pEntityTopoRef">The entity reference whose owner/parent body references need to be retrieved</param>
		/// <returns>An array of TCLM Body object references. Return value of type Null if error occurs</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEntityOwnerBodies([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM pEntityTopoRef,
      [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl bodyTopoRefs);

		/// <summary>
		/// Gives the loop count that bounds the index passed to GetFaceEdgeLoop; valid indices run
		/// from 0 to numFaceLoops minus 1, so a count of 3 allows 0, 1 and 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumFaceEdgeLoops([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM  pFaceTopoRef, out uint numFaceLoops);

	  /// <summary>
	  /// index is unsigned; pass only values below the count from GetNumFaceEdgeLoops. The frame
	  /// info describes one loop's edges and their senses.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceEdgeLoop([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM  pFaceTopoRef,
      [In] uint index, [MarshalAs(UnmanagedType.Interface)] out IMelvirenConfigurationUpdaterFrameInfoCOM loopsInfo);
		
	  /// <summary>
	  /// Gives the shell count that bounds the index passed to GetVolumeShell, so a count of 2
	  /// allows indices 0 and 1.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumVolumeShells([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM  pVolumeTopoRef,  out uint numVolumeShells);

	  /// <summary>
	  /// index must be below the count from GetNumVolumeShells; each shell comes back as frame info
	  /// holding its faces and senses.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolumeShell([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM  pVolumeTopoRef, [In] uint index,
      [MarshalAs(UnmanagedType.Interface)] out IMelvirenConfigurationUpdaterFrameInfoCOM shellInfo);
	
	  /// <summary>
	  /// Each size output gives the element count of the array that follows it, so iSizeIntArray 4
	  /// means iArray holds 4 ints. Read the arrays by these sizes, and let eType decide how to
	  /// interpret their contents.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
		void GetGeomDetails([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM pEntityTopoRef, out global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType eType,
		  out uint iSizeIntArray, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] out int [] iArray , out uint iSizeDblArray,
		  [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] out double [] dArray, [MarshalAs(UnmanagedType.Interface)] out IABrEvaluator piEval);
	
	  /// <summary>
	  /// Returns all edges of the volume in a single collection.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolumeEdges([In, MarshalAs(UnmanagedType.Interface)]IMelvirenTopologyReferenceCOM volumeTopoRef,
    [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl volEdges);

	  /// <summary>
	  /// Output is one double for the whole volume.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.InternalCall)]
		void GetMassProperty([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM volumeTopoRef, out double massProperty);

		/// <summary>
		/// Marshalled as a 4-byte integer, so global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType values must fit in an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.I4)]
		global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType GetBodyType([In, MarshalAs(UnmanagedType.Interface)]IMelvirenTopologyReferenceCOM volumeTopoRef);
	}
}
