/*
 * Versioned definition that produces the spherical surface feature for an evaluation context.
 */
using System;

namespace OblaLio
{
	public interface ISphericalSurfaceFeatureDef : IFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef
	{
		ISphericalSurfaceFeature GetEvaluation(IEvalContext context);
	}
}
