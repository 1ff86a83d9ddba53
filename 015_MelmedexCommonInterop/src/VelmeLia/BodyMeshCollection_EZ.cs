/*
 * Declares two COM interop interfaces over a native mesh library. The first is a dual collection
 * of IBodyMesh objects, callable early-bound or through IDispatch. The second is IUnknown-only,
 * and its methods reach node and element buffers through raw pointers. Because both are ComImport,
 * member order fixes the native vtable slots, so members must not be reordered, inserted or
 * removed.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;


namespace Melmedex.Common.Interop.VelmeLia
{
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("7FCA29E8-0657-458F-B928-DD900D84B403")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public  interface IBodyMeshCollection
	{
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Count
		{
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
		}

		/// <summary>
		/// Declared as a method rather than an indexer, so C# callers write get_Item(n) directly,
		/// while the DispId still lets late-bound callers reach it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		IBodyMesh get_Item(int lNum);

		[System.Runtime.InteropServices.DispIdAttribute(3)]
		void Add(IBodyMesh piMesh);

		[System.Runtime.InteropServices.DispIdAttribute(4)]
		void Clear();
	}

	/// <summary>
	/// InterfaceIsIUnknown gives no IDispatch access, so these members have no DispIds and can only
	/// be called early-bound through their vtable position.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("E45E5102-BCF6-4547-BFCA-98E500B7DF4B")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IBodyMeshDirect
	{
		/// <summary>
		/// The IntPtr goes to native code unchanged; the caller owns whatever it points to and must
		/// read any result behind it with Marshal.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute (EditorBrowsableState.Never)] 
		void GetNodeList(System.IntPtr pppsNodes);

		[System.ComponentModel.EditorBrowsableAttribute (EditorBrowsableState.Never)] 
		void GetElementEdges(int id,ref int piNumEdges,ref int piNumNodesPerEdge, System.IntPtr piEdges);

		void UpdateNodeFromIndex(int index,double x,double y,double z);


		void UpdateElementNodes(
			int id,
			uint ulAppliedFilter,
			int elementType,
			ref int piNewNodes,
			uint ulAppliedNodesFilter
			);

		void UpdateNodeFromIndex2(
			int index,
			double x,
			double y,
			double z,
			int updateMetrics
			);

		[System.ComponentModel.EditorBrowsableAttribute (EditorBrowsableState.Never)] 
		void GetMeshedFaceList(
			int shape,
			ref int numRefs,
			System.IntPtr refIds
			);

		[System.ComponentModel.EditorBrowsableAttribute (EditorBrowsableState.Never)] 
		void			GetElementEdges2(
			int index,
			int elementType,
			ref int piNumEdges,
			ref int piNumNodesPerEdge, 
			System.IntPtr piEdges
			);

		[System.ComponentModel.EditorBrowsableAttribute (EditorBrowsableState.Never)] 
		void GetElementsAttachedToNode2(
			int index,
			uint ulAppliedFilter,
			ref int piNumElements,
			System.IntPtr ppiElementTypes,
			System.IntPtr ppiElementIds
			);
	}
}
