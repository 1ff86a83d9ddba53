using System.Linq;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of the Create Beam Profile command.
	///</summary>
	public class CreateBeamProfileResult : CommandResult
	{
		/// <summary>
		/// Returns the template created by the operation.
		/// </summary>
		public OblaLio.Api.V23.IPart CreatedProfile { get; private set; }

		/// <summary>
		/// Keeps only the first created IPart. It is null when info is null or when no part was
		/// created, and any further parts are dropped.
		/// </summary>
		internal CreateBeamProfileResult(bool success, OblaLio.Commands.Script.ICommandInfo info): base(success, info)
		{
			if (info != null)
			{
				CreatedProfile = System.Linq.Enumerable.FirstOrDefault<OblaLio.Api.V23.IPart>(this.GetCreated<IPart>());
			}
		}
	}
}
