using System;

namespace OblaLio
{
	/// <summary>
	/// Stored side of <see cref="IComponent"/>.
	/// </summary>
	public interface IComponentDef : ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser
	{
		new IComponent GetEvaluation(IEvalContext context);
	}
}
