namespace OblaLio.Sketch
{
	/// <summary>
	/// A datum point that no definition stores; it is made on the fly for a sketch (such as its
	/// origin) and can be snapped to and constrained like a datum point.
	/// </summary>
	public interface IImplicitDatumPoint : IDatumPoint
	{
	}
}
