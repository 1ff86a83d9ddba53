using System.Linq;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Contains the results of a Datum Line operation.
	/// </summary>
	public class DatumLineResult : CommandResult
	{
		/// <summary>
		/// info defaults to null, which leaves both properties null.
		/// </summary>
		internal DatumLineResult(bool success, ICommandInfo info = null): base(success, info)
		{
			if (info != null)
			{
				CreatedLines = this.GetCreated<IDatumLine>();
				// CreatedLine is the first datum line, or null when CreatedLines is empty.
				CreatedLine = CreatedLines.FirstOrDefault();
			}
		}
		/// <summary>
		/// Returns the datum line that was created.
		/// </summary>
		public IDatumLine CreatedLine { get; private set; }

		/// <summary>
		/// Returns the datum lines that were created.
		/// </summary>
		public System.Collections.Generic.ICollection<IDatumLine> CreatedLines { get; private set; }
	}
}
