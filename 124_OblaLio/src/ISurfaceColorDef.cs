/*
 * Stored surface color that tracks references and also provides color; SetSurfaceColor takes an
 * IColorMaterial.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISurfaceColorDef : IWrapperDef, IDefinition, ICloneable, IDefinitionWithTrackedReferences, IColorMaterialProvider, IColor
	{
		ISurfaceColor GetEvaluation(IEvalContext context);

		void SetSurfaceColor(IColorMaterial material);
	}
}
