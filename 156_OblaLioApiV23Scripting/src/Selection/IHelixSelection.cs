using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a Helix curve.
	/// </summary>
	public interface IHelixSelection : ITypedCurveSelection< IHelixCurveItem, IHelixSelection>
	{
		/// <summary>
		/// Represents a collection of Helix geometry derived from the curves in this selection.
		/// Throws an exception if the shapes are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<Helix> Helices { get; }
	}
}
