/*
 * Stored left and right setbacks for a surface chamfer; GetEvaluation yields ISurfaceChamferInfo.
 */
using System;

namespace OblaLio
{
	public interface ISurfaceChamferInfoDef : IWrapperDef, IDefinition, ICloneable
	{
		ISurfaceChamferInfo GetEvaluation(IEvalContext context);

		double LeftSetback { get; set; }

		double RightSetback { get; set; }
	}
}
