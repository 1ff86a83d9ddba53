using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Scripting;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of parts.
	/// </summary>
	public interface IPartSelection : ITypedSelection< IPartItem, IPartSelection>
	{
		/// <summary>
		/// Represents a collection of the parts in this selection.
		/// Throws an exception if the parts are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IPart> Parts { get; }

		/// <summary>
		/// Returns a selection of the parts with number of child compnents within [min, max]
		/// </summary>
		/// <param name="min">Minimum number of child components to select</param>
		/// <param name="max">Maximum number of child components to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterByNumberComponents(int min, int? max);

		/// <summary>
		/// Returns a selection of the parts with number of child bodies within [min, max]
		/// </summary>
		/// <param name="min">Minimum number of child bodies to select</param>
		/// <param name="max">Maximum number of child bodies to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterByNumberBodies(int min, int? max);

		/// <summary>
		/// Returns a selection of the parts with number of child faces within [min, max]
		/// </summary>
		/// <param name="min">Minimum number of child faces to select</param>
		/// <param name="max">Maximum number of child faces to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterByNumberFaces(int min, int? max);

		/// <summary>
		/// Returns a selection of the parts with number of child edges within [min, max]
		/// </summary>
		/// <param name="min">Minimum number of child edges to select</param>
		/// <param name="max">Maximum number of child edges to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterByNumberEdges(int min, int? max);

		/// <summary>
		/// Returns a selection of the parts with surface area within [min, max]
		/// </summary>
		/// <param name="min">Minimum surface area to select</param>
		/// <param name="max">Maximum surface area to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("min", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
		[ValueParameter("max", ScriptValueType.Area, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
		IPartSelection FilterBySurfaceArea(double min, double? max);

		/// <summary>
		/// Returns a selection of the parts with maximum surface area
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterMaxSurfaceArea();

		/// <summary>
		/// Returns a selection of the parts with minimum surface area
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterMinSurfaceArea();

		/// <summary>
		/// Returns a selection of the parts with volume within [min, max]
		/// </summary>
		/// <param name="min">Minimum volume to select</param>
		/// <param name="max">Maximum volume to selct or null for no maximum</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("min", ScriptValueType.Volume, double.MinValue, double.MaxValue, true, "ScriptMin", null)]
		[ValueParameter("max", ScriptValueType.Volume, double.MinValue, double.MaxValue, true, "ScriptMax", null)]
		IPartSelection FilterByVolume(double min, double? max);

		/// <summary>
		/// Returns a selection of the parts with maximum volume
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterMaxVolume();

		/// <summary>
		/// Returns a selection of the parts with minimum volume
		/// </summary>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterMinVolume();
	}
}
