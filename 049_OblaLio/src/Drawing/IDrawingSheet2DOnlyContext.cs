namespace OblaLio.Drawing
{
	/// <summary>
	/// The interaction context of a drawing sheet's own paper space, without the design contexts
	/// of its views.
	/// </summary>
	public interface IDrawingSheet2DOnlyContext : IContextWithinDrawingSheet
	{
	}
}
