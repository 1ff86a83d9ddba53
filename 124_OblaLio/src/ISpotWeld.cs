/*
 * Declares a spot weld built from guiding edges plus base and mating faces. It has start, end and
 * edge offsets and a search range. Spacing is given by a nullable Increment or a nullable
 * NumberOfPoints. The computed points come from Geometry.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio
{
	public interface ISpotWeld : IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, IHasMoniker<ISpotWeld>, OblaLio.Geometry.IBounded
	{
		new IMoniker<ISpotWeld> Moniker { get; }

		IMoniker<ISpotWeld> GetTargetMoniker(IEvalContext sourceContext);

		ISpotWeldDef Definition { get; }

		ISpotWeldGeometry Geometry { get; }

		IList<INominalEdge> GuidingEdges { get; }

		IList<INominalFace> BaseFaces { get; }

		IList<INominalFace> MatingFaces { get; }

		double StartOffset { get; set; }

		double EndOffset { get; set; }

		double EdgeOffset { get; set; }

		double? Increment { get; set; }

		int? NumberOfPoints { get; set; }

		double SearchRange { get; set; }

		/// <summary>
		/// Browsable(false) keeps this read-only flag out of property grids.
		/// </summary>
		[Browsable(false)]
		bool UseNumberOfPoints { get; }

		bool ExplicitMating { get; set; }

		void TryResetCaches();

		void UpdateCreatedInVersionToLatest();
	}
}
