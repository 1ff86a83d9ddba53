namespace OblaLio
{
	/// <summary>
	/// A published cross section cut along several planes (a composite section line), as drawn
	/// with its boundary and arrows.
	/// </summary>
	public interface IPublishedCompositeCrossSectionBase : IPublishedCrossSectionBase
	{
	}
}
