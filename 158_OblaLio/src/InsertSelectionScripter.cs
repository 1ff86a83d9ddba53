using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A scripter whose script is a selection, written in the given mode from the picked points or from the
	/// evaluations given. The script generator writes the evaluations when there are any, else the points.
	/// </summary>
	public class InsertSelectionScripter : ScripterBase
	{
		public InsertSelectionScripter( ScriptSelectionMode mode, IList<ISelectionPoint> selectionPoints )
		{
			Mode = mode;
			SelectionPoints = selectionPoints;
		}

		public InsertSelectionScripter( ScriptSelectionMode mode, IList<IEvaluation> selectionEvals, bool mergeHistoryTracking )
		{
			Mode = mode;
			SelectionEvals = selectionEvals;
			MergeHistoryTracking = mergeHistoryTracking;
		}

		public ScriptSelectionMode Mode { get; }

		public IList<ISelectionPoint> SelectionPoints { get; }

		public IList<IEvaluation> SelectionEvals { get; }
	}
}
