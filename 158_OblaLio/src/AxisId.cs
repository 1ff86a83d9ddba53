namespace OblaLio
{
	/// <summary>
	/// One of the three coordinate axes.
	/// </summary>
	public enum AxisId
	{
		X,
		Y,
		Z
	}
}
