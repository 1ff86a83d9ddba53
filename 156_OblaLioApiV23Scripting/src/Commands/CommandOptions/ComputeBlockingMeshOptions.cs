/*
 * Carries two boolean options that start with different defaults.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class ComputeBlockingMeshOptions
	{
		[LocalizedParameter("CreateRegionMesh", "ScriptCreateRegionMesh")]
		public bool CreateRegionMesh
		{
			get;
			set;
		}

		/// <summary>
		/// The initializer makes this start true, unlike CreateRegionMesh, so a caller who wants it
		/// off must set it to false.
		/// </summary>
		[LocalizedParameter("HandleUndoRegionMesh", "ScriptHandleUndoRegionMesh")]
		public bool HandleUndoRegionMesh { get; set; } = true;
	}
}
