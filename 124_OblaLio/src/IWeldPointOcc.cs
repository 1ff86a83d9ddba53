namespace OblaLio
{
	/// <summary>
	/// A weld point seen through an occurrence.
	/// </summary>
	public interface IWeldPointOcc : IWeldPoint, IOccurrence<IWeldPoint>, IOccurrence, IHasMoniker<IOccurrence>
	{
		new IWeldPoint Original { get; }

		new IWeldPoint Master { get; }
	}
}
