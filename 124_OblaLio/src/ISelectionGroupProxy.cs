/*
 * Groups evaluations and adds a flag for whether the group expands on selection.
 */
using System.Collections.Generic;

namespace OblaLio
{
	public interface ISelectionGroupProxy
	{
		bool ExpandOnSelection { get; }

		ICollection<IEvaluation> Items { get; }
	}
}
