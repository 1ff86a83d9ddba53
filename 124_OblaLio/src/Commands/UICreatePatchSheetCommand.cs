/*
 * Wraps patch-sheet creation from a fixed set of trimmed curves in a transaction and reports
 * success and the new body through Result.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
	public class UICreatePatchSheetCommand
	{
		public struct Result
		{
			public bool Outcome;

			public ISolidBody NewBody;
		}

		private readonly ICollection<ITrimmedCurve> _trimmedCurves;

		public UICreatePatchSheetCommand(ICollection<ITrimmedCurve> trimmedCurves)
		{
			_trimmedCurves = trimmedCurves;
		}

		public Result Execute()
		{
			Result result = default(Result);
			using (Transaction transaction = new Transaction())
			{
				try
				{
					// The transaction commits only when a body comes back; a null body or any
					// exception leaves Outcome false and NewBody null.
					ISolidBody nomBody = PatchHelper.CreatePatchSheet(null, null, _trimmedCurves);
					if (nomBody != null)
					{
						transaction.Commit();
						result.NewBody = nomBody;
						result.Outcome = true;
					}
				}
				catch
				{
				}
			}
			return result;
		}
	}
}
