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
	/// Contains the results of creating a circular surface.
	/// </summary>
	public class CircularSurfaceResult : CommandResult
	{
		/// <summary>
		/// Returns the surface body that was created.
		/// </summary>
		public IDocObject CreatedBody { get; private set; }

		/// <summary>
		/// Returns the surface bodies that were created.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// Both properties stay null when info is null. CreatedBody is typed as IDocObject but
		/// always holds the first IDesignBody, or null when the list is empty.
		/// </summary>
		internal CircularSurfaceResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedBodies = this.GetCreated<IDesignBody>();
				CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
			}
		}
	}
}
