namespace OblaLio
{
	/// <summary>
	/// A published cross section cut along one plane, as drawn with its boundary and arrows.
	/// </summary>
	public interface IPublishedPlanarCrossSectionBase : IPublishedCrossSectionBase
	{
	}
}
