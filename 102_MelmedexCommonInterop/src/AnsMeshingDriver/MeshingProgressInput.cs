/*
 * Describes a meshing task for progress reporting, with its name and project directory marshalled
 * as BSTRs.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public struct MeshingProgressInput
	{
		public uint _TaskId;
		[MarshalAs(UnmanagedType.BStr)]
		public string _TaskName;
		[MarshalAs(UnmanagedType.BStr)]
		public string _ProjectDirectory;
		/// <summary>
		/// These int fields marshal as plain four-byte integers, with no bool conversion.
		/// </summary>
		public int _MeshingWithIcem;
		public int _MeshingWithFM;
		public int _ContainsSheets;
		public int _IsPostMeshConnections;
		public int _IsSelectiveMeshing;
	}
}
