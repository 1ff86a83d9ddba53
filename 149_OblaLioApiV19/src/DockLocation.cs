namespace OblaLio.Api.V19
{
	/// <summary>
	/// Specifies where in OblaLio a panel is docked: the program's four locations in its order,
	/// then Document, which PanelTab.Create refuses.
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
