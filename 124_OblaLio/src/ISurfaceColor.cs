/*
 * Wraps a color-material provider owned by a part; SetSurfaceColor applies an IColorMaterial.
 */
using System.ComponentModel;
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISurfaceColor : IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<ISurfaceColor>, IColorMaterialProvider, IColor
	{
		/// <summary>
		/// Browsable(false) keeps the moniker, definition and parent out of property grids, leaving
		/// the color members visible.
		/// </summary>
		[Browsable(false)]
		new IMoniker<ISurfaceColor> Moniker { get; }

		IMoniker<ISurfaceColor> GetTargetMoniker(IEvalContext sourceContext);

		[Browsable(false)]
		ISurfaceColorDef Definition { get; }

		[Browsable(false)]
		IPart Parent { get; set; }

		void SetSurfaceColor(IColorMaterial material);
	}
}
