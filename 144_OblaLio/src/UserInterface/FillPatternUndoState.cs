/*
 * Undo snapshot for a fill pattern that holds the margin trimmed curves, storing whatever
 * CollectionHelper.Copy returns for the assigned collection.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class FillPatternUndoState : BasePatternUndoState
	{
		private ICollection<ITrimmedCurve> marginTrimmedCurves;

		internal ICollection<ITrimmedCurve> MarginTrimmedCurves
		{
			get
			{
				return marginTrimmedCurves;
			}
			set
			{
				marginTrimmedCurves = CollectionHelper.Copy(value);
			}
		}
	}
}
