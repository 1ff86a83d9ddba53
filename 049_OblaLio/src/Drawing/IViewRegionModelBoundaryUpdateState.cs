namespace OblaLio.Drawing
{
	/// <summary>
	/// A snapshot of the boundary state of a view region and the regions it depends on. Snapshots
	/// are compared with Equals to tell whether a region's clip boundary has changed.
	/// </summary>
	public interface IViewRegionModelBoundaryUpdateState
	{
	}
}
