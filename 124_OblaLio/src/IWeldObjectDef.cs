/*
 * Versioned, transformable weld definition holding AWeldData parameters; GetEvaluation yields
 * IWeldObject for a context.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface IWeldObjectDef : IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef, IVersionedDefinition, OblaLio.Geometry.ITransformable
	{
		IWeldObject GetEvaluation(IEvalContext context);

		void UpdateCreatedInVersionToLatest();

		AWeldData Parameters { get; }
	}
}
