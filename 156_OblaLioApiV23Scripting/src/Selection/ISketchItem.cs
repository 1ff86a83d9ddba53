/*
 * Declares the sketch-curve selection item, exposing its constraint items and its design curve.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public interface ISketchItem : ICurveItem, ISelectionItem, ISelection, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, ISelectionItemBase
	{
		ICollection<IConstraintItem> Constraints { get; }
		IDesignCurve SketchCurve { get; }
	}
}
