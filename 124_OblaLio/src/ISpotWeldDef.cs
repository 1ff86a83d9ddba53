/*
 * Stored settings of a spot weld: edges and faces kept as moniker lists, plus the same offsets,
 * spacing and search range as ISpotWeld. ExplicitMating here is a nullable bool, while the
 * evaluation exposes a plain bool.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public interface ISpotWeldDef : IHasLayerDef, IDefinition, ICloneable, IHasVisibilityDef, IVersionedDefinition
	{
		ISpotWeld GetEvaluation(IEvalContext context);

		IList<IMoniker<INominalEdge>> GuidingEdgesMonikers { get; }

		IList<IMoniker<INominalFace>> BaseFacesMonikers { get; }

		IList<IMoniker<INominalFace>> MatingFacesMonikers { get; }

		double StartOffset { get; set; }

		double EndOffset { get; set; }

		double EdgeOffset { get; set; }

		double? Increment { get; set; }

		int? NumberOfPoints { get; set; }

		double SearchRange { get; set; }

		bool? ExplicitMating { get; set; }

		void UpdateCreatedInVersionToLatest();
	}
}
