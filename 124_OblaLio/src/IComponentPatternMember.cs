using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A component placed as a member of a component pattern.
	/// </summary>
	public interface IComponentPatternMember : IComponent, IPatternMemberBase, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded
	{
		new Matrix Transform { get; set; }
	}
}
