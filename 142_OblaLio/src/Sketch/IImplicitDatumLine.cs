namespace OblaLio.Sketch
{
	/// <summary>
	/// A datum line that no definition stores; it is made on the fly for a sketch axis and can be
	/// snapped to and constrained like a datum line.
	/// </summary>
	public interface IImplicitDatumLine : IDatumLine
	{
		/// <summary>
		/// The sketch axis this line stands for.
		/// </summary>
		AxisType AxisType { get; }
	}
}
