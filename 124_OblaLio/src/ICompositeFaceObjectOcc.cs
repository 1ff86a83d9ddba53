namespace OblaLio
{
	/// <summary>
	/// A composite face object seen through an occurrence: its faces are the occurrences of the
	/// original's faces.
	/// </summary>
	public interface ICompositeFaceObjectOcc : ICompositeFaceObject, IOccurrence<ICompositeFaceObject>, IOccurrence, IHasMoniker<IOccurrence>
	{
		new ICompositeFaceObject Original { get; }

		new ICompositeFaceObject Master { get; }
	}
}
