using System;

namespace OblaLio
{
	/// <summary>
	/// Stored side of <see cref="IComponentPatternMember"/>.
	/// </summary>
	public interface IComponentPatternMemberDef : IComponentDef, ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser
	{
		new IComponentPatternMember GetEvaluation(IEvalContext context);
	}
}
