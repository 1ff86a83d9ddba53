using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Scripting;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of faces.
	/// </summary>
	public interface IFaceSelection : ITypedFaceSelection< IFaceItem, IFaceSelection>
	{
		/// <summary>
		/// Represents a collection of the faces in this selection.
		/// Throws an exception if the faces are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IDesignFace> Faces { get; }

		/// <summary>
		/// Returns a selection of the faces with area within [min, max]
		/// </summary>
		/// <param name="min">Minimum area to select</param>
		/// <param name="max">Maximum area to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("min", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
		[ValueParameter("max", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
		IFaceSelection FilterByArea(double min, double? max);

		/// <summary>
		/// Returns a selection of the faces with number of edges within [min, max]
		/// </summary>
		/// <param name="min">Minimum number of edges to select</param>
		/// <param name="max">Maximum number of edges to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterByNumberEdges(int min, int? max);

		/// <summary>
		/// Returns a selection of the faces with the given color.
		/// </summary>
		/// <param name="color">The specified color to select</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterByColor(Color color);

		/// <summary>
		/// Returns a selection of the faces with the same color as the given selection.
		/// </summary>
		/// <param name="selection">The selection whose color to match.</param>
		/// <returns>The resulting selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterByColor(ISelection selection);

		/// <summary>
		/// Gets the faces with the same color as the given object.
		/// </summary>
		/// <param name="hasColor">The hasColor whose color to match.</param>
		/// <returns>The resulting selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterByColor(IHasColor hasColor);

		/// <summary>
		/// Returns a selection of the faces with maximum area
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterMaxArea();

		/// <summary>
		/// Returns a selection of the faces with minimum area
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterMinArea();
	}
}
