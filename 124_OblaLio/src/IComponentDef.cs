using System;

namespace OblaLio
{
	/// <summary>
	/// Stored side of <see cref="IComponent"/>.
	/// </summary>
	public interface IComponentDef : ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser
	{
		new IComponent GetEvaluation(IEvalContext context);

		/// <summary>
		/// The transform that places the component in its parent (049 OrientationElementDef gives it).
		/// </summary>
		OblaLio.Geometry.Matrix Transform { get; }
	}
}
