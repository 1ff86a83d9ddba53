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
	/// Returns information about the result of the sphere creation command.
	/// </summary>
	public class SphereResult : CommandResult
	{
		/// <summary>
		/// Returns the body createdby the sphere command.
		/// </summary>
		[LocalizedParameter("CreatedBody", "ScriptCreatedBody")]
		public IDesignBody CreatedBody { get; private set; }
		/// <summary>
		/// Returns the bodies createdby the sphere command.
		/// </summary>
		[LocalizedParameter("CreatedBodies", "ScriptCreatedBodies")]
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// Returns early when info is null. Every exception during gathering is swallowed, leaving
		/// the properties null or partly set.
		/// </summary>
		public SphereResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info == null) return;
			try
			{
				CreatedBodies = this.GetCreated<IDesignBody>();

				// Runs after CreatedBodies is assigned, so an exception here leaves the list set
				// but CreatedBody null.
				CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
			}

			catch
			{
			}
		}
	}
}
