/*
 * Usage-counted instance definition that yields ITransformInstance for a context.
 */
using System;

namespace OblaLio
{
	public interface ITransformInstanceDef : IInstanceDef, IDefinition, ICloneable, IUsageCountUser
	{
		ITransformInstance GetEvaluation(IEvalContext context);
	}
}
