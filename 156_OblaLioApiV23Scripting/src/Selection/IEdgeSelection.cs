using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of edges.
	/// </summary>
	public interface IEdgeSelection : ITypedCurveSelection< IEdgeItem, IEdgeSelection>
	{
		/// <summary>
		/// Represents a collection of the edges in this selection.
		/// Throws an exception if the edges are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IDesignEdge> Edges { get; }

		/// <summary>
		/// Returns a selection of the edges that are concave.
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IEdgeSelection FilterConcave();

		/// <summary>
		/// Returns a selection of the edges that are smooth.
		/// </summary>
		/// <returns>The resulting selection</returns>
		IEdgeSelection FilterSmooth();
	}
}
