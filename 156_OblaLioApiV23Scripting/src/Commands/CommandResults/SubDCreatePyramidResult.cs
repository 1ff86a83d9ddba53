using System.Linq;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Returns information about the result of the subd pyramid creation command.
	/// </summary>
	public class SubDCreatePyramidResult : CommandResult
	{
		/// <summary>
		/// Returns the body createdby the subd pyramid command.
		/// </summary>
		[LocalizedParameter("CreatedBody", "ScriptCreatedBody")]
		public IDesignBody CreatedBody { get; private set; }
		/// <summary>
		/// Returns the bodies createdby the subd pyramid command.
		/// </summary>
		[LocalizedParameter("CreatedBodies", "ScriptCreatedBodies")]
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// Returns early when info is null, leaving both properties null. Exceptions during
		/// gathering are swallowed rather than surfaced to the script.
		/// </summary>
		public SubDCreatePyramidResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info == null) return;
			try
			{
				CreatedBodies = this.GetCreated<IDesignBody>();

				// If this throws, CreatedBodies is already assigned while CreatedBody stays null.
				CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
			}

			catch
			{
			}
		}
	}
}
