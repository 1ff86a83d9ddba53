using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// A pattern whose members are components: a part is its own component pattern.
	/// </summary>
	public interface IComponentPattern : IPatternBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		/// <summary>
		/// The part that holds the member components.
		/// </summary>
		IPart ComponentParent { get; }

		new IList<IComponentPatternMember> Members { get; }
	}
}
