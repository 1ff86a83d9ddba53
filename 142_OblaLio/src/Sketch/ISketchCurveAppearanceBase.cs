namespace OblaLio.Sketch
{
	/// <summary>
	/// Appearance of a sketch curve or sketch point: layer, master color, line style and weight,
	/// and visibility.
	/// </summary>
	public interface ISketchCurveAppearanceBase : IHasLayer, IHasMasterColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IHasMasterVisibility, IHasLinkedVisibility
	{
	}
}
