/*
 * Groups mesher results: three COM collections held as objects, an inline coordinate list and an
 * unsigned count.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
	public struct MesherOutput
	{
		 [MarshalAs(UnmanagedType.Interface)]
		public object pProblemTopoIds;	
		public MeshProblemCoordList ppProblemCoordStruct;
		[MarshalAs(UnmanagedType.Interface)]
		public object pIgnoredMappedMeshingTopoIds;
		[MarshalAs(UnmanagedType.Interface)]
		public object pIgnoredMeshMatchingTopoIds;
		public uint iNumNodePairMerged;

	}
}
