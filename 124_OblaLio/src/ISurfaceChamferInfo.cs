/*
 * Wraps a chamfer on one subject edge of a part, tracking the edges that survive it and a left and
 * right setback. IsSetbackSymmetric is read-only, while both setbacks can be set.
 */
using System.Collections.Generic;

namespace OblaLio
{
	public interface ISurfaceChamferInfo : IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<ISurfaceChamferInfo>
	{
		new IMoniker<ISurfaceChamferInfo> Moniker { get; }

		IMoniker<ISurfaceChamferInfo> GetTargetMoniker(IEvalContext sourceContext);

		ISurfaceChamferInfoDef Definition { get; }

		IPart Parent { get; set; }

		INominalEdge Subject { get; }

		ICollection<INominalEdge> SurvivingSubjects { get; }

		bool IsSetbackSymmetric { get; }

		double LeftSetback { get; set; }

		double RightSetback { get; set; }
	}
}
