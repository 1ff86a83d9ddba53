using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of loops.
	/// </summary>
	public interface ILoopSelection : ITypedSelection< ILoopItem, ILoopSelection>
	{
		/// <summary>
		/// Represents a collection of the loops in this selection.
		/// Throws an exception if the underlying loops are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<ILoopItem> Loops { get; }

		/// <summary>
		/// Returns the outer loops.
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterOuter();

		/// <summary>
		/// Returns the inner loops.
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterInner();

		/// <summary>
		/// Returns a subset of this selection containing curves with the specified geometry type.
		/// Throws an exception if the selection is inaccessible due hidden/invisible selection items.
		/// </summary>
		/// <param name="type">The desired geometry type.</param>
		/// <returns>A subset of this selection containing curves with the specified geometry type</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterHasShape(GeometryType type);

		/// <summary>
		/// Returns a selection of the loops with perimeter within [min, max]
		/// </summary>
		/// <param name="min">Minimum perimeter to select</param>
		/// <param name="max">Maximum perimeter to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterByPerimeter(double min, double? max);

		/// <summary>
		/// Returns a selection of the loops with maximum perimeter
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterMaxPerimeter();

		/// <summary>
		/// Returns a selection of the loops with minimum perimeter
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterMinPerimeter();

		/// <summary>
		/// Returns a selection of the loops with number of edges within [min, max]
		/// </summary>
		/// <param name="min">Minimum number of edges to select</param>
		/// <param name="max">Maximum number of edges to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterByNumberEdges(int min, int? max);

		/// <summary>
		/// Returns a selection of the loops with maximum number of edges
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterMaxNumberEdges();

		/// <summary>
		/// Returns a selection of the loops with minimum number of edges
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ILoopSelection FilterMinNumberEdges();
	}
}
