/*
 * Describes a mesh as unsigned counts and raw buffer addresses. For each kind of element there are
 * counts, connectivity pointers and topology-id pointers, followed by volume and per-kind metric
 * pointers, each with its own count. The struct keeps no element sizes or ownership, so any reader
 * must pair each pointer with the matching count and know the item layout itself.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
	public struct NodesElements
	{
		public UInt32 numNodes;
		public UInt32 numCornerNodes; 
		public UInt32 numNodes3DFrom2D;
		public UInt32 numCornerNodes3DFrom2D;
		public UInt32 numOfTets;
		public UInt32 numOfHexs;
		public UInt32 numOfWedges;
		public UInt32 numOfPyramids; 
		public UInt32 numOfTris;
		public UInt32 numOfQuads; 
		/// <summary>
		/// nodalCoords and the other IntPtr fields are raw addresses and are never freed or copied
		/// by the struct itself.
		/// </summary>
		public IntPtr nodalCoords; 
		public IntPtr nodalCoordsFor2DTo3DElements;
		[MarshalAs(UnmanagedType.Interface)]
		public object nodalTopoIds; 
		public IntPtr tetElements; 
		public IntPtr hexElements;  
		public IntPtr wedElements;  
		public IntPtr pyrElements; 
		public IntPtr triElements; 
		public IntPtr quadElements; 
		public IntPtr wedFromTriElements; 
		public IntPtr hexFromQuadElements; 
		public IntPtr tetDSTopoIdElements; 
		public IntPtr hexDSTopoIdElements; 
		public IntPtr wedDSTopoIdElements; 
		public IntPtr pyrDSTopoIdElements; 
		public IntPtr triDSTopoIdElements; 
		public IntPtr quadDSTopoIdElements; 
		public UInt32 allDSTopoIdForElements; 
		public int flagForAllDSTopoId;
		public int flagForTypeOfMesh; 
		public IntPtr elementVolumes; 
		public UInt32 numOfElementVolumes; 
		/// <summary>
		/// Each metrics pointer is followed directly by its own UInt32 count field, and that count
		/// is the only length stored for the buffer.
		/// </summary>
		public IntPtr tetMetrics; 
		public UInt32 numOfTetMetrics; 
		public IntPtr hexMetrics; 
		public UInt32 numOfHexMetrics; 
		public IntPtr wedMetrics; 
		public UInt32 numOfWedMetrics; 
		public IntPtr pyrMetrics;
		public UInt32 numOfPyrMetrics; 
		public IntPtr triMetrics; 
		public UInt32 numOfTriMetrics; 
		public IntPtr quadMetrics; 
		public UInt32 numOfQuadMetrics;
	}
}
