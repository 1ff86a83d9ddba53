using System.Linq;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Contains the results of a Datum Origin operation.
	/// </summary>
	public class DatumOriginResult : CommandResult
	{
		/// <summary>
		/// Both properties stay null when info is null. CreatedOrigins has a public setter, so a
		/// later change to it does not update CreatedOrigin.
		/// </summary>
		internal DatumOriginResult(bool success, ICommandInfo info): base(success, info)
		{
			if (info != null)
			{
				CreatedOrigins = this.GetCreated<ICoordinateSystem>();
				// CreatedOrigin is null when no coordinate system was created.
				CreatedOrigin = CreatedOrigins.FirstOrDefault();
			}
		}
		/// <summary>
		/// Returns the origin that was created.
		/// </summary>
		public ICoordinateSystem CreatedOrigin { get; private set; }

		/// <summary>
		/// Returns the origins that were created.
		/// </summary>
		public System.Collections.Generic.ICollection<ICoordinateSystem> CreatedOrigins { get; set; }
	}
}
