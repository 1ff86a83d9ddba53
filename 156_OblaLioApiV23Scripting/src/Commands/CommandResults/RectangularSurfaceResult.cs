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
	/// Contains the results of creating a rectangular surface.
	/// </summary>
	public class RectangularSurfaceResult : CommandResult
	{

		/// <summary>
		/// Returns the surface body that was created.
		/// </summary>
		public IDesignBody CreatedBody { get; private set; }

		/// <summary>
		/// Returns the surface bodies that were created.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// Both properties stay null when info is null. CreatedBody is the first entry of
		/// CreatedBodies, or null when the list is empty.
		/// </summary>
		public RectangularSurfaceResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedBodies = this.GetCreated<IDesignBody>();
				CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
			}
		}
	}
}
