namespace OblaLio.Api.V17
{
	/// <summary>
	/// Specifies where in OblaLio a panel is docked: the program's four locations in its order,
	/// then Document, which a panel tab refuses (as V19's).
	/// </summary>
	public enum DockLocation
	{
		Left,
		Right,
		Bottom,
		Top,
		Document
	}
}
