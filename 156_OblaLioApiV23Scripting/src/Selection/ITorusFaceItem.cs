/*
 * Declares a selected toroidal face, exposing its axis line, its major and minor radii, its origin
 * point and its torus geometry.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
	public interface ITorusFaceItem : IFaceItem, ISelectionItem, ISelection, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, ISelectionItemBase
	{
		OblaLio.Api.V23.Geometry.Line Axis { get; }
		double MajorRadius { get; }
		double MinorRadius { get; }
		OblaLio.Api.V23.Geometry.Point Origin { get; }
		OblaLio.Api.V23.Geometry.Torus Torus { get; }
	}
}
