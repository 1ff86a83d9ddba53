using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A placed, transformed use of a part inside an assembly (or a drawing): the source part is
	/// seen through this instance at the instance's transform.
	/// </summary>
	public interface IComponent : ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded
	{
		new IMoniker<IComponent> Moniker { get; }

		new IMoniker<IComponent> GetTargetMoniker(IEvalContext sourceContext);

		new IComponentDef Definition { get; }

		/// <summary>
		/// The part this component places.
		/// </summary>
		new IPart Source { get; set; }

		/// <summary>
		/// The source part as it occurs through this component.
		/// </summary>
		new IPartOcc SourceOccurrence { get; }

		/// <summary>
		/// The transform the component had when last evaluated (solved).
		/// </summary>
		Matrix LastEvaluatedTransform { get; set; }
	}
}
