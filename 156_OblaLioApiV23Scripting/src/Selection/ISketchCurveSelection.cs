using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of curves.
	/// </summary>
	public interface ISketchCurveSelection : ITypedCurveSelection< ISketchItem, ISketchCurveSelection>
	{
		/// <summary>
		/// Represents a collection of the sketch curves in this selection.
		/// Throws an exception if the curves are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IDesignCurve> SketchCurves { get; }

		/// <summary>
		/// Represents a collection of sketch constraints.
		/// Throws an exception if the underlying objects are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IConstraintItem> Constraints { get; }
	}
}
