using System.Linq;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Result of an extrude command that created a solid body
	/// </summary>
	public class ExtrudeSolidBodyResult : CommandResult
	{
		/// <summary>
		/// Returns the body created by the solid body extrude command.
		/// </summary>
		public IDesignBody CreatedBody { get; private set; }

		/// <summary>
		/// Returns the list of bodies created by the solid body extrude command.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// Both properties stay null when info is null. The single body is taken from the same
		/// collection, so it is null exactly when that collection is empty.
		/// </summary>
		public ExtrudeSolidBodyResult(bool success, ICommandInfo info): base(success,info)
		{
			if (info != null)
			{
				CreatedBodies = this.GetCreated<IDesignBody>();
				CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
			}
		}
	}
}
