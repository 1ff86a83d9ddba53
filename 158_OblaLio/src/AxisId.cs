namespace OblaLio
{
	/// <summary>
	/// One of the three coordinate axes.
	/// </summary>
	public enum AxisId
	{
		X,
		Y,
		Z,
		U = X,
		V = Y,
		W = Z,
		Normal = Z,
		None = 3,
		AxisX = X,
		AxisY = Y,
		AxisZ = Z,
		PosX = X,
		PosY = Y,
		PosZ = Z,
		AXIS_X = X,
		AXIS_Y = Y
	}
}
