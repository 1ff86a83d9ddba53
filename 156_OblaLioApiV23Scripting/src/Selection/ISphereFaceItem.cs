/*
 * Declares a selected spherical face, exposing its origin point, radius and sphere geometry.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
	public interface ISphereFaceItem : IFaceItem, ISelectionItem, ISelection, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, ISelectionItemBase
	{
		OblaLio.Api.V23.Geometry.Point Origin { get; }
		double Radius { get; }
		OblaLio.Api.V23.Geometry.Sphere Sphere { get; }
	}
}
