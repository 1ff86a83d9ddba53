/*
 * Holds one part's meshing result: a numeric return code plus COM collections of error topologies,
 * error points, and topologies ignored by mapped meshing or mesh matching.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public struct PartDriverOutput
	{
		public uint _PartRefId;
		public uint _ReturnCode;
		[MarshalAs(UnmanagedType.Interface)]
		public IAnsUINTColl _ErrorTopoList;
		[MarshalAs(UnmanagedType.Interface)]
		public IAnsDoubleColl _ErrorPointList;
		[MarshalAs(UnmanagedType.Interface)]
		public IAnsUINTColl _IgnoredMappedMeshingTopoIdList;
		[MarshalAs(UnmanagedType.Interface)]
		public IAnsUINTColl _IgnoredMeshMatchingTopoIdList;
	}
}
