/*
 * Stored fillet points and the two flags for a variable fillet; GetEvaluation produces
 * IVariableFilletInfo for a context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface IVariableFilletInfoDef : IWrapperDef, IDefinition, ICloneable
	{
		IVariableFilletInfo GetEvaluation(IEvalContext context);

		ICollection<FilletPoint> FilletPoints { get; set; }

		bool EditAsVariable { get; set; }

		bool IsLinearVarRad { get; set; }
	}
}
