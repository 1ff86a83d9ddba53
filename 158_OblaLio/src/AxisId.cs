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
		AXIS_Y = Y,
		// Axes of their own (appended after None): a diameter and an axis direction, second axes and an angle.
		Diameter = 4,
		Axis = 5,
		X2 = 6,
		Y2 = 7,
		Z2 = 8,
		AngleCoordinate = 9
	}
}
