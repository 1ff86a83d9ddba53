using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of faces composed of PLANE surfaces.
	/// </summary>
	public interface IPlaneSelection : ITypedFaceSelection< IPlaneFaceItem, IPlaneSelection>
	{
		/// <summary>
		/// Represents a collection of PLANE geometry derived from the faces in this selection.
		/// Throws an exception if the planes are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<Plane> Planes { get; }

		/// <summary>
		/// Returns a selection of the planes that are coincident with the given plane
		/// </summary>
		/// <param name="plane">The plane to check against</param>
		/// <returns>The filtered upon result</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPlaneSelection FilterIsCoincident(Plane plane);

		/// <summary>
		/// Returns a selection of the objects with their normal direction within the given tolerance.
		/// </summary>
		/// <param name="direction">The direction to check against the normal</param>
		/// <param name="tolerance">The tolerance in degree.</param>
		/// <param name="includeReverseDirection">Whether to include objects whose normal direction is the reverse of direction (or within tolerance of the reverse of the direction).  The default is false.</param>
		/// <returns>The resulting selection</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPlaneSelection FilterByNormalDirection(Direction direction, double tolerance, bool includeReverseDirection = false);
	}
}
