namespace OblaLio
{
	/// <summary>
	/// A component seen through another instance (a component of a sub-assembly).
	/// </summary>
	public interface IComponentOcc : IComponent, IOccurrence<IComponent>, ITransformInstanceOcc, IOccurrence<ITransformInstance>, IInstanceOcc, IOccurrence<IInstance>, ITransformOcc
	{
		new IComponent Original { get; }

		new IComponent Master { get; }
	}
}
