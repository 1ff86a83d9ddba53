/*
 * Versioned, layered definition with visibility whose GetEvaluation yields the spherical surface
 * datum feature.
 */
using System;

namespace OblaLio
{
	public interface ISphericalSurfaceDatumFeatureDef : IDatumFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef
	{
		ISphericalSurfaceDatumFeature GetEvaluation(IEvalContext context);
	}
}
